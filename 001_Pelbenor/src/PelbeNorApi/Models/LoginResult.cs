/*
 * What Login returns: a Person as User and a Driver.
 */
namespace Pelbenor.PelbeNorApi.Models
{
    public class LoginResult
    {
        public Person User { get; set; }
        public Driver Driver { get; set; }
    }
}
