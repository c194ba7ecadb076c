/*
 * Request body that Login sends, with credentials, a scanned ID, a reset flag and a result string.
 */
namespace Pelbenor.PelbeNorApi.Models
{
    public class LoginModel
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string ScannedID { get; set; }
        public bool Reset { get; set; }
        public string Result { get; set; }
    }
}
