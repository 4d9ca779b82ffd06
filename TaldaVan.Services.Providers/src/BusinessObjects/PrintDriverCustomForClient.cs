namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// How a customer's own print driver is branded, and the recipient cookie it sets.
    /// </summary>
    public class PrintDriverCustomForClient
    {
        public bool PrintDriverIsCustom { get; set; }
        public string ClientName { get; set; }
        public string CookieDomainURL { get; set; }
        public string CookieName { get; set; }
        public string ImageFilename { get; set; }
    }
}
