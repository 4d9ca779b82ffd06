namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// What the printer driver keeps between runs in user.xml, and the install values of local.xml.
    /// </summary>
    public class UserSettings
    {
        public string Username = string.Empty;
        public string Password = string.Empty;
        public string FullName = string.Empty;
        public string Server = string.Empty;
        public string LocalInstallValue = string.Empty;
    }
}
