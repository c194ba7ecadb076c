namespace Pelbenor.Utilities
{
    /// <summary>
    /// Values are keys for stored settings; changing a string means values saved under the old key
    /// are no longer found.
    /// </summary>
    public class MobiConstants
    {
        public const string USER_TYPE = "UserType";
        public const string USER_DATA = "UserData";
        public const string USER_NAME = "UserName";
        public const string EMAIL = "Email";
        public const string USER_ID = "UserId";
        public const string COMPANY_CODE = "CompanyCode";
        /// <summary>
        /// The fleet web service's address, with {0} for the company code.
        /// </summary>
        public const string SERVER_URL = "ServerUrl";

    }
}
