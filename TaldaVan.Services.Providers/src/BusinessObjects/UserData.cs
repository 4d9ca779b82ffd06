namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// A logged-in user; userId is the FaxCon user id as text.
    /// </summary>
    public class UserData
    {
        public string userId;
        public string logonName;
        public string password;
        public string displayName;
        public string firstName;
        public string lastName;
        public string email;
    }
}
