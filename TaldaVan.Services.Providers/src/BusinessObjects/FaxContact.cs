namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// One fax or email recipient, as an address book, a search or a recipient cookie lists it.
    /// </summary>
    public class FaxContact
    {
        public long ContactId { get; set; }
        public string ContactName { get; set; }
        public string FaxNumber { get; set; }
        public string CompanyName { get; set; } = string.Empty;
        public string EmailAddress { get; set; }
        public string WorkPhone { get; set; }
        public string LastUpdated { get; set; }
        /// <summary>"fax" or "email", as the canonical address shows.</summary>
        public string FaxDeliveryType { get; set; }

        public FaxContact()
        {
        }

        public FaxContact(string contactName, string faxNumber, string companyName)
        {
            ContactName = contactName;
            FaxNumber = faxNumber;
            CompanyName = companyName;
        }

        public FaxContact(long contactId, string contactName, string faxNumber, string companyName)
            : this(contactName, faxNumber, companyName)
        {
            ContactId = contactId;
        }
    }
}
