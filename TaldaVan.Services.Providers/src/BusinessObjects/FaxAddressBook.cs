/*
 * Holds one address book's ID, name and type as a plain data object.
 */
namespace TaldaVan.BusinessObjects
{
    public class FaxAddressBook
    {
        public long AddressBookId { get; set; }
        public string AddressBookName { get; set; }
        public string AddressBookType { get; set; }

        /// <summary>
        /// Leaves every property at its default, for callers that set them afterwards.
        /// </summary>
        public FaxAddressBook()
        {
        }

        public FaxAddressBook(long addressBookId, string addressBookName, string addressBookType)
        {
            AddressBookId = addressBookId;
            AddressBookName = addressBookName;
            AddressBookType = addressBookType;
        }

        /// <summary>
        /// Lists that display the object show the book's name.
        /// </summary>
        public override string ToString()
        {
            return AddressBookName;
        }
    }
}
