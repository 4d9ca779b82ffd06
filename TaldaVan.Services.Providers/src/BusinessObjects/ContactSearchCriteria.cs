namespace TaldaVan.BusinessObjects
{
    public class ContactSearchCriteria
    {
        /// <summary>
        /// Where a contact search looks: the user's own contacts, the shared ones, or both.
        /// </summary>
        public enum SearchArea
        {
            PrivateContacts,
            PublicContacts,
            AllPlaces
        }

        public string ContactName { get; set; }
        public string ContactCompany { get; set; }
        /// <summary>True when the name and company may match part of a contact's.</summary>
        public bool PartialMatch { get; set; }
        public SearchArea SearchLocation { get; set; }

        public ContactSearchCriteria(string contactName, string contactCompany, bool partialMatch, SearchArea searchLocation)
        {
            ContactName = contactName;
            ContactCompany = contactCompany;
            PartialMatch = partialMatch;
            SearchLocation = searchLocation;
        }
    }
}
