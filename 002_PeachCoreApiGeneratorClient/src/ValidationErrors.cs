/*
 * Shape of a bad-request response body; only its first error is reported.
 */
namespace Peach.Core.ApiGenerator.Client
{
    public class ValidationErrors
    {
        public string[] Errors { get; set; }
    }
}
