/*
 * Adds a contact to a user's address book on the remote fax service. There are two forms: a short
 * one that takes a single address string, and an extended one with separate fax, email and phone
 * fields. Each call opens its own service client, forwards every argument unchanged and returns
 * the service's boolean result.
 */
namespace TaldaVan.Services.Providers
{
    #region using...

    using System.ServiceModel;
    using System.Web;
    using System.Web.Security;

    using TaldaVan.Services.Interface;
    using TaldaVan.Services.Providers.FaxConService;
    using TaldaVan.BusinessObjects;
    #endregion

    public partial class WebServiceProvider : IWebServiceProvider
    {
        public bool AddContactToAddressBook (string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string canonicalAddress)
        {
            bool result = false;
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            result = faxConClient.AddContactToAddressBook(userName, password, ownerId, addressBookId, contactName, companyName , canonicalAddress);
 
            return result;
        }


        public bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone)
		{
			bool result = false;
			using FaxConSoapClient faxConClient = new FaxConSoapClient();
			// The extended overload maps to a differently named remote operation,
			// AddContactToAddressBookExtended, so the two overloads reach separate service
			// methods.
			result = faxConClient.AddContactToAddressBookExtended(userName, password, ownerId, addressBookId, contactName, companyName, contactWorkFax, contactWorkEmail, contactWorkPhone);
			return result;
		}
 
    }
}
