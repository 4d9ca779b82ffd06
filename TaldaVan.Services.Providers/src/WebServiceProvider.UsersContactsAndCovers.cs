/*
 * Wraps the remote fax service's user, address-book, contact, fax-record and cover-sheet
 * operations behind the provider interface. Most public methods open a fresh service client in a
 * using declaration, so the client is disposed when the method returns. Each of these makes one
 * remote call and either passes its result through or turns the returned XML into business
 * objects. The private parsers walk the direct children of the returned node in document order and
 * fill one object at a time. An object is closed when a marker element appears: a non-empty Rec
 * for contacts, and Type for address books. Several public methods share these parsers, so
 * changing an element name there affects every caller.
 */
namespace TaldaVan.Services.Providers
{
    #region using...

    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Web.Security;

    using TaldaVan.Services.Interface ;
    using TaldaVan.Services.Providers.FaxConService;
    using TaldaVan.BusinessObjects;

	#endregion

    public partial class WebServiceProvider : IWebServiceProvider
    {



        public long AddUserAddressBook(long UserId, string AddressBookName)
        {
            // The length is checked before any client is created. A name of 51 characters fails
            // locally with ApplicationException, while one of exactly 50 is sent on. The service
            // returns the new address book's id as a long.
            if (AddressBookName.Length > 50)
            {
                throw new ApplicationException("Invalid argument passed to AddAddressBook: AddressBookName cannot be more than 50 characters.");
            }

            using FaxConSoapClient faxConClient = new FaxConSoapClient();
           return faxConClient.AddUserAddressBook(UserId, AddressBookName);
        }

        /// <summary>
        /// Turns a credential check into a UserData object. The service resolves the username and
        /// password to a numeric user id, and an id of 0 counts as a failed login, so the method
        /// returns null rather than an object.
        /// </summary>
        public UserData LoginUser(string Username, string Password)
        {
            UserData returnData = new UserData();

            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            long userid = faxConClient.GetUID(Username, Password);

            if (userid==0)
                return null;

            // GetUID yields only an id, so every name field is filled with the username. The id is
            // stored as text; for example, 1234 becomes "1234".
            returnData.displayName = Username;
            returnData.firstName = Username ;  
            returnData.logonName = Username;  
            returnData.password=Password;
            returnData.userId = userid.ToString();
 
            return returnData;
        }


        /// <summary>
        /// Fetches the user's name data as XML by user id and hands it to GetUserInfoFromXML, which
        /// fills the four out values. Any field absent from the XML comes back as an empty string.
        /// </summary>
        public bool GetUserInformation(  
            long UserId ,
			out string  firstName ,
            out string  lastName ,
            out string  displayName,
			out string companyName)
		{

            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            XmlElement userInfoXml = faxConClient.GetUserFullName(  UserId );


            return GetUserInfoFromXML(userInfoXml, out  firstName, out lastName, out  displayName, out  companyName);
		}


        public IList<FaxContact> GetAddressBookContacts(string Username, string Password, long addrBkId)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            // The result is an XmlElement, not an XmlDocument, so the call below binds to the
            // XmlNode overload of GetContactsFromXML, which reads the element's direct children.
            XmlElement retVal = faxConClient.GetAddressBookContactsWithId(Username, Password, addrBkId);
            return GetContactsFromXML(retVal);
        }


        public IList<FaxMessage> SearchFaxesInbox(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate)
        {
            return  new List<FaxMessage>() { 
                new FaxMessage(  true ,  new DateTime(2010,3,2,10,30,12), "ABC Healthcare - John Smith", 5 ,"FTY34",true) ,
                new FaxMessage(  false ,  new DateTime(2010,2,25,7,30,12), "Northfield Clinic - Dana", 5 ,"DCF78"),
                new FaxMessage(  false ,  new DateTime(2010,2,24,10,30,12), "ABC Healthcare - John Smith", 6 ,"GYT34",true),
                new FaxMessage(  true ,  new DateTime(2010,2,24,9,30,12), "ABC Healthcare - John Smith", 5 ,"FTY34",true)
            };

        }

		public IList<FaxMessage> SearchFaxesDrafts(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate)
        {
			return  new List<FaxMessage>() { 
                new FaxMessage(  true ,  new DateTime(2010,3,2,10,30,12), "ABC Healthcare - John Smith", 5 ,"FTY34",true) ,
                new FaxMessage(  false ,  new DateTime(2010,2,25,7,30,12), "Northfield Clinic - Dana", 5 ,"DCF78")
                        };
		}

		public IList<FaxMessage> SearchFaxesSentItems(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate)
        {
			return  new List<FaxMessage>() { 
                new FaxMessage(  true ,  new DateTime(2010,3,2,10,30,12), "ABC Healthcare - John Smith", 5 ,"FTY34",true) 
                        };
		}


		public bool UpdateFaxInformation(string Username, string Password, string MessageId, string FaxSubject, string FaxTrackingNumber, string FaxNotes)
        {
            long MessageValue;

			// Throw a exception if the message id did not convert to a 64 bit long
			if (! Int64.TryParse(MessageId, out MessageValue))
			{
				throw new ApplicationException("Invalid MessageId value passed to UpdateFaxInformation. MessageId failed the Int64 TryParse call.");
			}

            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            // The service receives the parsed numeric id rather than the caller's string, so
            // "12345" is sent as 12345. Text such as "abc" or an empty string has already thrown
            // ApplicationException before any client is opened. The other fields pass through
            // unchanged, and the service's boolean is returned as is.
            return faxConClient.UpdateFaxInformation(Username, 
                Password, 
                MessageValue, 
                FaxSubject, 
                FaxTrackingNumber, 
                FaxNotes );
        }


        

        /// <summary>
        /// Returns the raw id from the same GetUID call that LoginUser uses, so a failed login
        /// shows up here as 0 instead of null.
        /// </summary>
        public long Login(string Username, string Password)
        {

            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            return faxConClient.GetUID(Username, Password);
        }


        public bool SendResetPasswordEmail(string emailAddress)
        {
           
            return true;
        }


        public bool ResetUserPassword(string userName, string tempPassword, string newPassword)
        {
           
            return true;
        }

        public IList<FaxAddressBook> GetAddressBooks(string Username, string Password)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            XmlElement retVal = faxConClient.GetAddressBooks(Username, Password);
            // Address books arrive as one flat run of sibling elements and are split into
            // FaxAddressBook objects by GetAddressBooksFromXML.
            return GetAddressBooksFromXML(retVal);
        }

        public IList<FaxContact> GetAllContacts(string Username, string Password)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            XmlElement retVal = faxConClient.GetContactsWithId(Username, Password);
            // Every contact of the user is parsed with the same Rec-terminated record logic used
            // for a single address book's contacts.
            return GetContactsFromXML(retVal);
        }

		public IList<FaxContact> GetAllContactsExtendedData(string Username, string Password)
		{
			return null;
		}

		public FaxContact GetContactByContactId(long ContactId)
		{
			return null;
		}


        public IList<FaxContact> GetUnassignedContacts(string Username, string Password)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            // Contacts that belong to no address book come back in the same flat layout and go
            // through the same parser.
            XmlElement retVal = faxConClient.GetUnassignedContacts(Username, Password);

            return GetContactsFromXML(retVal);
        }


        /// <summary>
        /// Runs the unassigned-contacts query but returns only the number of contacts parsed, as
        /// text such as "3".
        /// </summary>
        public string GetTempRawXml(string Username, string Password)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            XmlElement retVal = faxConClient.GetUnassignedContacts(Username, Password);
            XmlDocument tmpXmlDoc = new XmlDocument();
            // Loading the element's markup into a new XmlDocument makes the call below bind to the
            // XmlDocument overload of GetContactsFromXML. That overload first steps into a root
            // element named contacts; passing the element itself would bind to the XmlNode
            // overload instead.
            tmpXmlDoc.LoadXml(retVal.OuterXml);

            IList<FaxContact> contactList=  GetContactsFromXML(tmpXmlDoc);

            return contactList.Count.ToString();
        }


        public IList<string> GetCoverSheets(string Username, string Password)
        {
            List<string> returnList = new List<string>();

            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            // When the service returns null, the method returns an empty list rather than null.
            ArrayOfAnyType coverSheetList = faxConClient.GetSysCover(Username, Password);

            if (coverSheetList != null)
            {
                foreach (object item in coverSheetList)
                {
                    // Each returned item is reduced to its ToString form, whatever type the
                    // service sent for it.
                    returnList.Add(item.ToString());
                }
            }

            return returnList;
        }


        public IList<string> GetCoverSheetDefault(string Username, string Password)
        {
            List<string> returnList = new List<string>();

            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            // Works like GetCoverSheets but queries the default cover sheet, and likewise gives an
            // empty list when the service returns null.
            ArrayOfAnyType coverSheetList = faxConClient.GetDefaultCover(Username, Password);

            if (coverSheetList != null)
            {
                foreach (object item in coverSheetList)
                {
                    returnList.Add(item.ToString());
                }
            }

            return returnList;
        }


        public IList<FaxContact> SearchContacts(string userName, string password, ContactSearchCriteria csc)
        {
            XmlElement retVal=null;
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

                // The criteria's location picks which of three search operations runs. Each
                // receives the same name and company filters, and its XML goes to the shared
                // contact parser.
                switch (csc.SearchLocation)
                {
                    case ContactSearchCriteria.SearchArea.AllPlaces:
                        retVal = faxConClient.SearchAllContactsWithId(userName, password, csc.ContactName, csc.ContactCompany);
                        break;
                    case ContactSearchCriteria.SearchArea.PrivateContacts:
                        retVal = faxConClient.SearchPrivateContactsWithId(userName, password, csc.ContactName, csc.ContactCompany);
                        break;
                    case ContactSearchCriteria.SearchArea.PublicContacts:
                        retVal = faxConClient.SearchPublicContactsWithId(userName, password, csc.ContactName, csc.ContactCompany);
                        break;
                    default:
                        break;
                }


            return GetContactsFromXML(retVal);
        }

        #region Private

        /// <summary>
        /// Method to return user information from xml returned by api
        /// </summary>
        /// <param name="topNode"></param>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="displayName"></param>
        /// <param name="companyName"></param>
        /// <returns></returns>
        private bool GetUserInfoFromXML(XmlNode topNode, out string firstName, out string lastName, out string displayName, out string companyName)
        {
            //<root>
            //<userinfo>
            //<FirstName>...</FirstName>
            //<LastName>...</LastName>
            //<DisplayName>...</DisplayName>
            //<CompanyName>[null]</CompanyName>
            //</userinfo>
            //</root>

            firstName = string.Empty;
            // All four out values start empty, so a field the XML leaves out, or a child whose
            // name the switch does not list, ends as an empty string rather than null.
            lastName = string.Empty;
            displayName = string.Empty;
            companyName = string.Empty;

            XmlNodeList tmpNodeList = topNode.ChildNodes;

            // The fields may sit directly under the top node or inside a userinfo wrapper. Only
            // the first child is tested, so for <root><userinfo>…</userinfo></root> the loop reads
            // the children of userinfo.
            if (tmpNodeList.Item(0).Name == "userinfo")
                tmpNodeList = tmpNodeList.Item(0).ChildNodes;

            for (int x = 0; x < tmpNodeList.Count; x++)
            {
                // Names are matched exactly and case-sensitively, and other children are skipped.
                // If a field appears twice, its last occurrence wins.
                switch (tmpNodeList.Item(x).Name)
                {
                    case "FirstName":
                        firstName = tmpNodeList.Item(x).InnerText;
                        break;
                    case "LastName":
                        lastName = tmpNodeList.Item(x).InnerText;
                        break;
                    case "DisplayName":
                        displayName = tmpNodeList.Item(x).InnerText;
                        break;
                    case "CompanyName":
                        companyName = tmpNodeList.Item(x).InnerText;
                        break;
                }

            }

            // Returns true once the loop completes, whether or not any field matched.
            return true;
        }

		/// <summary>
		/// Rebuilds contacts from a flat sequence of sibling elements. Fields accumulate on one
		/// FaxContact until a Rec element with non-empty text arrives; that contact is then stored
		/// and a fresh one started. For example, ContactId 5, Name Ann, Rec 1, ContactId 6, Name
		/// Bo, Rec 2 gives two contacts. Fields after the last non-empty Rec are not returned.
		/// </summary>
		private List<FaxContact> GetContactsFromXML( XmlNode topNode)
        {
            int recordCount=1 ;
            List<FaxContact> returnData = new List<FaxContact>();
            FaxContact tmpContact = new FaxContact();
            string tempRec=string.Empty;

            XmlNodeList tmpAttributeNodeList = topNode.ChildNodes;

            for (int x = 0; x < tmpAttributeNodeList.Count; x++)
            {
                switch (tmpAttributeNodeList.Item(x).Name)
                {
                    case "ContactId":
                        {
                            // Int64.Parse throws FormatException for non-numeric ContactId text
                            // and OverflowException outside the long range, and the exception ends
                            // the whole parse.
                            tmpContact.ContactId = Int64.Parse(tmpAttributeNodeList.Item(x).InnerText);
                            break;
                        }
                    case "Name":
                        {
                            tmpContact.ContactName = tmpAttributeNodeList.Item(x).InnerText;
                            break;
                        }
                    case "Fax":
                        {
                            tmpContact.FaxNumber = tmpAttributeNodeList.Item(x).InnerText;
                            break;
                        }
                    case "Company":
                        {
                            tmpContact.CompanyName = tmpAttributeNodeList.Item(x).InnerText;
                            break;
                        }
                    case "Email":
                        {
                            tmpContact.EmailAddress = tmpAttributeNodeList.Item(x).InnerText;
                            break;
                        }
                    case "Rec":
                        {
                            recordCount++;
                            // The Rec text is not stored on the contact; it only marks the end of
                            // a record. An empty Rec does not close one, so the following fields
                            // overwrite the current contact.
                            tempRec = tmpAttributeNodeList.Item(x).InnerText;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                // This check runs after every child, so a record closes on the same iteration its
                // Rec is read. Clearing tempRec stops the next contact from being closed at once.
                if (tempRec != string.Empty)
                {
                    returnData.Add(tmpContact);
                                       

                    tmpContact = new FaxContact();
                    tempRec = string.Empty;
                }
            }

            return returnData;
        }




		/// <summary>
		/// Uses the same record logic as the XmlNode overload but starts from a whole document.
		/// When the document's first child is a contacts element, its children are read instead, so
		/// &lt;contacts&gt;…&lt;/contacts&gt; parses like the bare element list.
		/// </summary>
		private List<FaxContact> GetContactsFromXML(XmlDocument xmlDocument)
		{
			int recordCount = 1;
			List<FaxContact> returnData = new List<FaxContact>();
			FaxContact tmpContact = new FaxContact();
			string tempRec = string.Empty;

			XmlNodeList tmpAttributeNodeList = xmlDocument.ChildNodes;
			// Only the first child node is tested, so the contacts wrapper is recognised only when
			// it is the document's first node.
			if (tmpAttributeNodeList.Item(0).Name == "contacts")
				tmpAttributeNodeList = tmpAttributeNodeList.Item(0).ChildNodes;

			for (int x = 0; x < tmpAttributeNodeList.Count; x++)
			{
				switch (tmpAttributeNodeList.Item(x).Name)
				{
					case "ContactId":
						{
							tmpContact.ContactId = Int64.Parse(tmpAttributeNodeList.Item(x).InnerText);
							break;
						}
					case "Name":
						{
							tmpContact.ContactName = tmpAttributeNodeList.Item(x).InnerText;
							break;
						}
					case "Fax":
						{
							tmpContact.FaxNumber = tmpAttributeNodeList.Item(x).InnerText;
							break;
						}
					case "Company":
						{
							tmpContact.CompanyName = tmpAttributeNodeList.Item(x).InnerText;
							break;
						}
					case "Email":
						{
							tmpContact.EmailAddress = tmpAttributeNodeList.Item(x).InnerText;
							break;
						}
					case "Rec":
						{
							recordCount++;
							tempRec = tmpAttributeNodeList.Item(x).InnerText;
							break;
						}
					default:
						{
							break;
						}
				}

				if (tempRec != string.Empty)
				{
					returnData.Add(tmpContact);


					tmpContact = new FaxContact();
					tempRec = string.Empty;
				}
			}

			return returnData;
		}


        /// <summary>
        /// Builds address books in the same way as contacts, but Type is the end marker. Name and
        /// AddrBookId collect on the current book, and Type stores its value and closes the record.
        /// So Name Main, AddrBookId 12, Type Private gives one book with id 12; elements after the
        /// last Type are not returned.
        /// </summary>
        private IList<FaxAddressBook> GetAddressBooksFromXML(XmlNode topNode)
        {
            IList<FaxAddressBook> returnData = new List<FaxAddressBook>();
            FaxAddressBook tmpAddressBook = new FaxAddressBook();
            bool recordComplete = false;

            XmlNodeList tmpNodeList = topNode.ChildNodes;

            for (int x = 0; x < tmpNodeList.Count; x++)
            {
                switch (tmpNodeList.Item(x).Name)
                {
                    case "Name":
                        {
                            tmpAddressBook.AddressBookName = tmpNodeList.Item(x).InnerText;
                            break;
                        }
                    case "AddrBookId":
                        {
                            // Convert.ToInt64 throws FormatException on non-numeric text such as
                            // "x", which aborts the parse.
                            tmpAddressBook.AddressBookId = Convert.ToInt64(tmpNodeList.Item(x).InnerText);
                            break;
                        }
                    case "Type":
                        {
                            // Type must come last within each book, because the book is added as
                            // soon as Type is read. A later Name or AddrBookId goes to the next
                            // book.
                            recordComplete = true;
                            tmpAddressBook.AddressBookType = tmpNodeList.Item(x).InnerText;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                if (recordComplete)
                {
                    returnData.Add(tmpAddressBook);

                    tmpAddressBook = new FaxAddressBook();
                    recordComplete = false;
                }
            }

            return returnData;
        }

        #endregion

        }//end public class WebServiceProvider
}//end TaldaVan.Services.Providers
