/*
 * Adds, expires and reads a customer's fax recipients through the generated SOAP client for the
 * customer web service. Each public method opens its own client, makes one remote call and
 * disposes the client when the method returns. The two read methods pass the returned XML to
 * GetContactsFromXML, which turns it into FaxContact objects.
 */
using System;
using System.Collections.Generic;

using TaldaVan.Services.Interface;
using TaldaVan.BusinessObjects;

using System.Xml;

using TaldaVan.Services.Providers.GardetecCustomerService;

namespace TaldaVan.Services.Providers
{
    public class CustomerCustomizationProvider : ICustomerCustomizationProvider
    {
        #region ICustomerCustomizationProvider Members

        public void CreateCustomerRecipientCookie(string customerUserName, string customerCompanyName, string recipientName, string recipientFaxNum)
        {
            using GardetecCustomerWSSoapClient client = new GardetecCustomerWSSoapClient();
            client.CustomerAddRecipient(customerUserName, customerCompanyName, recipientName, recipientFaxNum);
        }

        public void ExpireCustomerRecipientCookies(string gardeTecUserName, string gardeTecPassword)
        {
            using GardetecCustomerWSSoapClient client = new GardetecCustomerWSSoapClient();
            client.CustomerExpireRecipientCookies(gardeTecUserName, gardeTecPassword);
        }

        public IList<FaxContact> GetCustomerRecipientCookies(string gardeTecUserName, string gardeTecPassword)
        {
            using GardetecCustomerWSSoapClient client = new GardetecCustomerWSSoapClient();
            return GetContactsFromXML(client.CustomerGetRecipients(gardeTecUserName, gardeTecPassword));

        }

        public IList<FaxContact> GetCustomerDefaultRecipients(string gardeTecUserName, string gardeTecPassword)
        {
            using GardetecCustomerWSSoapClient client = new GardetecCustomerWSSoapClient();
            return GetContactsFromXML(client.CustomerGetDefaultRecipients(gardeTecUserName, gardeTecPassword));
        }

        /// <summary>
        /// Walks the direct children of topNode in order and fills one FaxContact from
        /// RecipientName and RecipientFaxNum elements, ignoring other names; a null topNode throws
        /// NullReferenceException.
        /// </summary>
        private List<FaxContact> GetContactsFromXML(XmlNode topNode)
        {
            List<FaxContact> contacts = new List<FaxContact>();
            FaxContact contact = new FaxContact();

            XmlNodeList nodeList = topNode.ChildNodes;

            foreach (XmlNode node in nodeList)
            {
                if (node.Name.Equals("RecipientName"))
                {
                    contact.ContactName = node.InnerText;
                }
                else if (node.Name.Equals("RecipientFaxNum"))
                {
                    contact.FaxNumber = node.InnerText;
                }

                // Both fields must be non-empty, so the pair may come in either order. For
                // children Name A, Fax 1, Name B, the result holds only (A, 1).
                if (!string.IsNullOrEmpty(contact.ContactName) && !string.IsNullOrEmpty(contact.FaxNumber))
                {
                    contacts.Add(contact);

                    // The added object is still held by the list, so reusing it would overwrite
                    // the stored contact.
                    contact = new FaxContact();
                }
            }

            return contacts;
        }

        #endregion
    }
}
