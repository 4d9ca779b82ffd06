/*
 * Declares the recipient-cookie calls of the customer customization provider.
 * CreateCustomerRecipientCookie names the customer by user name and company name, with no
 * password, while the expire and get calls take a user name and password.
 */
using System.Collections.Generic;
using TaldaVan.BusinessObjects;

namespace TaldaVan.Services.Interface
{
    /// <summary>
    /// Recipient cookies a customer keeps on the Gardetec customer service.
    /// </summary>
    public interface ICustomerCustomizationProvider : IServiceProvider
    {
        void CreateCustomerRecipientCookie(string customerUserName, string customerCompanyName, string recipientName, string recipientFaxNum);
        void ExpireCustomerRecipientCookies(string gardeTecUserName, string gardeTecPassword);
        IList<FaxContact> GetCustomerRecipientCookies(string gardeTecUserName, string gardeTecPassword);
        IList<FaxContact> GetCustomerDefaultRecipients(string gardeTecUserName, string gardeTecPassword);
    }
}
