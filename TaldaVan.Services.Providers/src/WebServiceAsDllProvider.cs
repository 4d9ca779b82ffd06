/*
 * Implements IWebServiceProvider by creating a new FaxCon for each call and forwarding credentials
 * or ids to it. Where FaxCon returns an XmlDocument, private helpers walk its child nodes, step
 * past an XML declaration and a wrapper element, and copy known element names into business
 * objects. Contacts and address books arrive as flat runs of sibling elements, which a closing
 * element splits into records. A few methods check arguments before any FaxCon call. No instance
 * state is kept, so calls can come in any order.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using TaldaVan.BusinessObjects;
using TaldaVan.FaxDB;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using TaldaVan.Services.Providers.GardetecCustomerService;
using TaldaVan.Services.Providers.SignatureService;

namespace TaldaVan.Services.Providers
{
    public class WebServiceAsDllProvider : IWebServiceProvider
    {
        /// <summary>
        /// AddressBookName must be non-null, since Length is read directly, and at most 50
        /// characters. A 51-character name throws ApplicationException before any FaxCon is
        /// created.
        /// </summary>
        public long AddUserAddressBook(long UserId, string AddressBookName)
        {
            if (AddressBookName.Length > 50)
            {
                throw new ApplicationException("Invalid argument passed to AddAddressBook: AddressBookName cannot be more than 50 characters.");
            }

            FaxCon conn = new FaxCon();
            return conn.AddUserAddressBook(UserId, AddressBookName);
        }

        /// <summary>
        /// FaxCon returns the user's names as XML. GetUserInfoFromXML fills the four outs, leaving
        /// an empty string for any element that is absent, and its true result is passed back.
        /// </summary>
        public bool GetUserInformation(long UserId, out string firstName, out string lastName, out string displayName, out string companyName)
        {
            FaxCon conn = new FaxCon();
            XmlDocument UserInfo = conn.GetUserFullName(UserId);

            return GetUserInfoFromXML(UserInfo, out firstName, out lastName, out displayName, out companyName);
        }

        /// <summary>
        /// A GetUID result of 0 yields null. Otherwise the same username fills the display, first
        /// and logon names, the password is kept as given, and the id becomes text, so an id of 42
        /// gives userId "42".
        /// </summary>
        public UserData LoginUser(string Username, string Password)
        {
            UserData retData = new UserData();

            FaxCon conn = new FaxCon();
            long retval = conn.GetUID(Username, Password);
            if (retval == 0)
            {
                return null;
            }

            retData.displayName = Username;
            retData.firstName = Username;
            retData.logonName = Username;
            retData.password = Password;
            retData.userId = retval.ToString();

            return retData;
        }

        /// <summary>
        /// MessageId arrives as text but FaxCon takes a long. "123" goes through as 123, while
        /// "12a" or an empty string throws ApplicationException before any FaxCon call.
        /// </summary>
        public bool UpdateFaxInformation(string Username, string Password, string MessageId, string FaxSubject, string FaxTrackingNumber, string FaxNotes)
        {
            long tempMessageId;
            if (!Int64.TryParse(MessageId, out tempMessageId))
            {
                throw new ApplicationException("Invalid MessageId value passed to UpdateFaxInformation. MessageId failed the Int64 TryParse call.");
            }
            FaxCon conn = new FaxCon();
            return conn.UpdateFaxInformation(Username, Password, tempMessageId, FaxSubject, FaxTrackingNumber, FaxNotes);
        }

        public IList<FaxContact> GetAddressBookContacts(string Username, string Password, long addrBkId)
        {
            FaxCon conn = new FaxCon();
            // The address book's contacts come back in the same flat Rec-closed XML that
            // GetContactsFromXML splits into records.
            XmlDocument Contacts = conn.GetAddressBookContactsWithId(Username, Password, addrBkId);

            return GetContactsFromXML(Contacts);
        }

        public IList<FaxMessage> SearchFaxesInbox(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate)
        {
            return new List<FaxMessage>() { 
                new FaxMessage(true, new DateTime(2010, 3, 2, 10, 30, 12), "ABC Healthcare - John Smith", 5, "FTY34", true), 
                new FaxMessage(false, new DateTime(2010, 2, 25, 7, 30, 12), "Lakeside Medical Center - Pat", 5, "DCF78"), 
                new FaxMessage(false, new DateTime(2010, 2, 24, 10, 30, 12), "ABC Healthcare - John Smith", 6, "GYT34", true), 
                new FaxMessage(true, new DateTime(2010, 2, 24, 9, 30, 12), "ABC Healthcare - John Smith", 5, "FTY34", true)
            };
        }

        public IList<FaxMessage> SearchFaxesDrafts(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate)
        {
            return new List<FaxMessage>() { 
                new FaxMessage(true, new DateTime(2010, 3, 2, 10, 30, 12), "ABC Healthcare - John Smith", 5, "FTY34", true), 
                new FaxMessage(false, new DateTime(2010, 2, 25, 7, 30, 12), "Lakeside Medical Center - Pat", 5, "DCF78")
            };
        }

        public IList<FaxMessage> SearchFaxesSentItems(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate)
        {
            return new List<FaxMessage>() { 
                new FaxMessage(true, new DateTime(2010, 3, 2, 10, 30, 12), "ABC Healthcare - John Smith", 5, "FTY34", true)
            };
        }

        /// <summary>
        /// This overload passes one canonical address, while the next passes fax, e-mail and phone
        /// separately. Both return FaxCon's result unchanged.
        /// </summary>
        public bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string canonicalAddress)
        {
            FaxCon conn = new FaxCon();
            return conn.AddContactToAddressBook(userName, password, ownerId, addressBookId, contactName, companyName, canonicalAddress);
        }

        public bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone)
        {
            FaxCon conn = new FaxCon();
            return conn.AddContactToAddressBook(userName, password, ownerId, addressBookId, contactName, companyName, contactWorkFax, contactWorkEmail, contactWorkPhone);
        }

        /// <summary>
        /// Unlike LoginUser, this returns the raw id from GetUID, including 0, without building a
        /// UserData.
        /// </summary>
        public long Login(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            return conn.GetUID(Username, Password);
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
            FaxCon conn = new FaxCon();

            // Each book in this XML must end with a Type element; see GetAddressBooksFromXML.
            XmlDocument addressBooks = conn.GetAddressBooks(Username, Password);
            return GetAddressBooksFromXML(addressBooks);
        }

        public IList<FaxContact> GetAllContacts(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            XmlDocument Contacts = conn.GetContactsWithId(Username, Password);

            return GetContactsFromXML(Contacts);
        }

        /// <summary>
        /// This uses the same contact parser as GetAllContacts, so only the element names that
        /// parser knows are copied. Any other elements in the extended data are dropped.
        /// </summary>
        public IList<FaxContact> GetAllContactsExtendedData(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            XmlDocument Contacts = conn.GetContactsExtendedDataWithId(Username, Password);

            return GetContactsFromXML(Contacts);
        }

        /// <summary>
        /// When the XML holds no complete contact record, null is returned. If it holds several,
        /// only the first is kept.
        /// </summary>
        public FaxContact GetContactByContactId(long ContactId)
        {
            FaxContact retVal = null;
            FaxCon conn = new FaxCon();
            XmlDocument Contacts = conn.GetContactByContactID(ContactId);

            List<FaxContact> contactList = GetContactsFromXML(Contacts);

            if (contactList.Count > 0)
            {
                retVal = contactList[0];
            }

            return retVal;
        }

        

        public IList<FaxContact> GetUnassignedContacts(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            XmlDocument Contacts = conn.GetUnassignedContacts(Username, Password);


            return GetContactsFromXML(Contacts);
        }

        /// <summary>
        /// Returns the unassigned-contacts XML as a string without parsing it. This is the raw form
        /// of what GetUnassignedContacts turns into FaxContact objects.
        /// </summary>
        public string GetTempRawXml(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            XmlDocument Contacts = conn.GetUnassignedContacts(Username, Password);

            return Contacts.OuterXml;
        }

        /// <summary>
        /// A null ArrayList from FaxCon yields an empty list. Otherwise each item is turned into
        /// text with ToString, in order.
        /// </summary>
        public IList<string> GetCoverSheets(string Username, string Password)
        {
            List<string> retVal = new List<string>();
            FaxCon conn = new FaxCon();
            ArrayList coverSheets = conn.GetSysCover(Username, Password);
            if (coverSheets != null)
            {
                foreach (object AnObject in coverSheets)
                {
                    retVal.Add(AnObject.ToString());
                }
            }
            return retVal;
        }

        /// <summary>
        /// The same conversion as GetCoverSheets, applied to the default cover sheet list.
        /// </summary>
        public IList<string> GetCoverSheetDefault(string Username, string Password)
        {
            List<string> retVal = new List<string>();
            FaxCon conn = new FaxCon();
            ArrayList coverSheets = conn.GetDefaultCover(Username, Password);
            if (coverSheets != null)
            {
                foreach (object AnObject in coverSheets)
                {
                    retVal.Add(AnObject.ToString());
                }
            }
            return retVal;
        }

        public IList<FaxContact> SearchContacts(string userName, string password, ContactSearchCriteria csc)
        {
            XmlDocument contacts = null;
            FaxCon conn = new FaxCon();

            // Only these three areas pick a FaxCon search. Any other SearchLocation leaves
            // contacts null when it reaches GetContactsFromXML.
            switch (csc.SearchLocation)
            {
                case TaldaVan.BusinessObjects.ContactSearchCriteria.SearchArea.AllPlaces:
                    contacts = conn.SearchAllContactsWithId(userName, password, csc.ContactName, csc.ContactCompany);
                    break;
                case TaldaVan.BusinessObjects.ContactSearchCriteria.SearchArea.PrivateContacts:
                    contacts = conn.SearchPrivateContactsWithId(userName, password, csc.ContactName, csc.ContactCompany);
                    break;
                case TaldaVan.BusinessObjects.ContactSearchCriteria.SearchArea.PublicContacts:
                    contacts = conn.SearchPublicContactsWithId(userName, password, csc.ContactName, csc.ContactCompany);
                    break;
            }

            return GetContactsFromXML(contacts);
        }

        /// <summary>
        /// The using declaration disposes the SOAP client when the method returns, after the
        /// signing result has been obtained.
        /// </summary>
        public XmlElement SignDocument(long UserId, byte[] OriginalImageData)
        {
            using SignatureServiceSoapClient sigClient = new SignatureServiceSoapClient();
            return sigClient.SignDocumentAndGetInfo(UserId, OriginalImageData);
        }

        public PrintDriverCustomForClient GetPrintDriverCustomForClient(long userID)
        {
            PrintDriverCustomForClient retVal = new PrintDriverCustomForClient();
            FaxCon conn = new FaxCon();
            XmlDocument printDriverXmlDoc = conn.GetPrintDriverCustomForClient(userID);
            // Only the direct children of the root element are examined. Unknown names are
            // skipped, and a missing node leaves that property at its default.
            XmlNodeList printDriverXmlNodeList = printDriverXmlDoc.DocumentElement.ChildNodes;
            for (int i = 0; i < printDriverXmlNodeList.Count; i++)
            {
                switch (printDriverXmlNodeList.Item(i).Name)
                {
                    case "PrintDriverIsCustom":
                        // Convert.ToBoolean accepts only "true" or "false" in any letter case, and
                        // any other text throws FormatException.
                        retVal.PrintDriverIsCustom = System.Convert.ToBoolean(printDriverXmlNodeList.Item(i).InnerText);
                        break;
                    case "ClientName":
                        retVal.ClientName = printDriverXmlNodeList.Item(i).InnerText;
                        break;
                    case "CookieDomainURL":
                        retVal.CookieDomainURL = printDriverXmlNodeList.Item(i).InnerText;
                        break;
                    case "CookieName":
                        retVal.CookieName = printDriverXmlNodeList.Item(i).InnerText;
                        break;
                    case "ImageFilename":
                        retVal.ImageFilename = printDriverXmlNodeList.Item(i).InnerText;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// The result is true whenever the FaxCon call returns without throwing. The same holds for
        /// RemoveStarred and the two favorite-contact methods below.
        /// </summary>
        public bool SetStarred(string Username, string Password, string messageID)
        {
            FaxCon conn = new FaxCon();
            conn.SetStarredMessage(Username, Password, messageID);
            return true;
        }

        /// <summary>
        /// The id-based overload passes String.Empty as the second argument, where the other
        /// overload passes the password.
        /// </summary>
        public bool SetStarred(long UserId, string messageID)
        {
            FaxCon conn = new FaxCon();
            conn.SetStarredMessageWithId(UserId, String.Empty, messageID);
            return true;
        }

        public IList<string> GetStarredMessages(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            return conn.GetStarredMessageList(Username, Password);
        }

        public IList<string> GetStarredMessages(long UserId)
        {
            FaxCon conn = new FaxCon();
            return conn.GetStarredMessageListWithId(UserId);
        }

        public bool RemoveStarred(string Username, string Password, string messageID)
        {
            FaxCon conn = new FaxCon();
            conn.RemoveStarred(Username, Password, messageID);
            return true;
        }

        public bool SetContactFavorite(string Username, string Password, string contactIdentifier)
        {
            FaxCon conn = new FaxCon();
            conn.AddFavoriteContact(Username, Password, contactIdentifier);
            return true;
        }

        public IList<string> GetFavoriteContacts(string Username, string Password)
        {
            FaxCon conn = new FaxCon();
            return conn.GetFavoriteContactsList(Username, Password);
        }

        public bool RemoveContactFavorite(string Username, string Password, string contactIdentifier)
        {
            FaxCon conn = new FaxCon();
            conn.RemoveFavoriteContact(Username, Password, contactIdentifier);
            return true;
        }

        public bool DeleteContact(string userName, string password, long contactId)
        {
            FaxCon conn = new FaxCon();
            return conn.DeleteContact(userName, password, contactId);
        }

        /// <summary>
        /// Every id is tried, even after a failure. The result turns false if any deletion fails
        /// and stays true for an empty list. For ids 1, 2 and 3 where 2 fails, all three calls run
        /// and false is returned.
        /// </summary>
        public bool DeleteContacts(string userName, string password, IList<long> contactIdList)
        {
            //assume success
            bool retVal = true;
            // One FaxCon serves the whole loop, rather than one per contact.
            FaxCon conn = new FaxCon();

            foreach (long contactId in contactIdList)
            {
                bool deleteResult;
                deleteResult = conn.DeleteContact(userName, password, contactId);

                if (deleteResult == false)
                {
                    retVal = deleteResult;
                }
            }

            return retVal;
        }

        public bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string canonicalAddress)
        {
            FaxCon conn = new FaxCon();
            return conn.EditContact(userName, password, contactId, contactName, companyName, canonicalAddress);
        }

        public bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone)
        {
            FaxCon conn = new FaxCon();
            return conn.EditContact(userName, password, contactId, contactName, companyName, contactWorkFax, contactWorkEmail, contactWorkPhone);
        }

        public string AddAnnotationLog(string Username, string Password, string signatureKey, DateTime annotationDateTime, int pageNumber, AnnotationTypes annotationType)
        {
            FaxCon conn = new FaxCon();

            // The annotation type is sent as its enum member name via ToString.
            return conn.AddAnnotation(Username, Password, signatureKey, annotationDateTime, pageNumber, annotationType.ToString());
        }

        public int UpdateAnnotationLog(string Username, string Password, string messageId, string[] annotationKeys)
        {
            FaxCon conn = new FaxCon();
            List<string> tempKeys = new List<string>();
            // The keys are copied into a new array before the call, so FaxCon never receives the
            // caller's array. A null array throws ArgumentNullException from AddRange.
            tempKeys.AddRange(annotationKeys);
            return conn.UpdateAnnotationLog(Username, Password, messageId, tempKeys.ToArray());
        }

        public int CleanAnnotationLog(string Username, string Password, string[] annotationKeys)
        {
            FaxCon conn = new FaxCon();
            List<string> tempKeys = new List<string>();
            tempKeys.AddRange(annotationKeys);
            return conn.CleanAnnotationLog(Username, Password, tempKeys.ToArray());
        }

        /// <summary>
        /// Unlike UpdateFaxInformation, a non-numeric DeliveryId does not throw. It returns an
        /// empty BadFaxInfo without any FaxCon call.
        /// </summary>
        public BadFaxInfo GetBadFaxInfo(string DeliveryId)
        {
            long deliveryId;
            if (!Int64.TryParse(DeliveryId, out deliveryId))
            {
                //ERROR
                return new BadFaxInfo();
            }
            else
            {
                XmlDocument BadFaxXML = null;
                FaxCon conn = new FaxCon();
                BadFaxXML = conn.GetDeliveryErrorInfo(deliveryId);
                // Fields come from the DeliveryError element; see GetBadFaxFromXml for how missing
                // or non-numeric values behave.
                return GetBadFaxFromXml(BadFaxXML);
            }
        }

        public void UpdateAnnotationLogMessageId(string gardetecUserName, string gardetecPassword, string oldMessageId, string newMessageId)
        {
            FaxCon conn = new FaxCon();
            conn.UpdateAnnotationLogMessageId(gardetecUserName, gardetecPassword, oldMessageId, newMessageId);
        }

        //Helper Methods

        private List<FaxContact> GetContactsFromXML(XmlNode topNode)
        {
            // Walks a flat run of sibling elements in which a Rec element with non-empty text
            // closes each contact. Fields seen since the previous Rec go into that contact, and
            // any fields after the last Rec are dropped. For ContactId 5, Name Ann, Rec 1,
            // ContactId 6, the result holds one contact: 5, Ann.
            int recCount = 1;
            List<FaxContact> retList = new List<FaxContact>();
            FaxContact singleContact = new FaxContact();
            string currentRec = string.Empty;

            // A node with no children makes Item(0) return null, so the Name check below throws
            // NullReferenceException.
            XmlNodeList optList = topNode.ChildNodes;

            //Automatically go to contact node (skip XML type node)
            if (optList.Item(0).Name == "xml")
            {
                // An XML declaration node is named xml, and its next sibling is the root element,
                // so the walk continues in the root's children.
                optList = optList.Item(0).NextSibling.ChildNodes;
            }

            //contact node found, parse into sub-nodes
            if (optList.Count > 0)
            {
                // The first element is stepped into when it is named contacts. This covers a
                // contacts root with no declaration before it, or a contacts element that is the
                // first child under the root.
                if (optList.Item(0).Name == "contacts")
                {
                    optList = optList.Item(0).ChildNodes;
                }
            }

            for (int i = 0; i < optList.Count; i++)
            {
                // Unknown element names fall through the switch and are skipped, so their text is
                // lost.
                switch (optList.Item(i).Name)
                {
                    case "ContactId":
                        // long.Parse throws FormatException on a non-numeric ContactId, which
                        // aborts the whole list.
                        singleContact.ContactId = long.Parse(optList.Item(i).InnerText);
                        break;
                    case "Name":
                        singleContact.ContactName = optList.Item(i).InnerText;
                        break;
                    case "Fax":
                        singleContact.FaxNumber = optList.Item(i).InnerText;
                        break;
                    case "Company":
                        singleContact.CompanyName = optList.Item(i).InnerText;
                        break;
                    case "Email":
                        singleContact.EmailAddress = optList.Item(i).InnerText;
                        break;
                    case "WorkPhone":
                        singleContact.WorkPhone = optList.Item(i).InnerText;
                        break;
                    case "LastUpdated":
                        singleContact.LastUpdated = optList.Item(i).InnerText;
                        break;
                    case "Rec":
                        recCount++;
                        currentRec = optList.Item(i).InnerText;
                        break;

                }

                //if we hit the last entry (Rec)
                if (currentRec != string.Empty)
                {
                    // The filled object goes into the list and is then replaced, so each entry is
                    // a separate FaxContact.
                    retList.Add(singleContact);

                    //start new contact object
                    singleContact = new FaxContact();
                    // Clearing currentRec stops the following fields from closing a record until
                    // another Rec arrives.
                    currentRec = string.Empty;
                }
            }
            return retList;
        }

        private BadFaxInfo GetBadFaxFromXml(XmlNode topNode)
        {
            // Navigates like GetContactsFromXML, stepping into a DeliveryError element, but reads
            // a single record. DeliveryId and MessageId go through long.Parse and throw on
            // non-numeric text. Absent elements keep BadFaxInfo's defaults.
            BadFaxInfo retVal = new BadFaxInfo();
            XmlNodeList optList = topNode.ChildNodes;

            //Automatically go to userInfo node (skip XML type node)
            if (optList.Item(0).Name == "xml")
            {
                optList = optList.Item(0).NextSibling.ChildNodes;
            }

            if (optList.Item(0).Name == "DeliveryError")
            {
                optList = optList.Item(0).ChildNodes;
            }

            for (int i = 0; i < optList.Count; i++)
            {
                switch (optList.Item(i).Name)
                {

                    case "DeliveryId":
                        retVal.DeliveryId = long.Parse(optList.Item(i).InnerText);
                        break;
                    case "MessageId":
                        retVal.MessageId = long.Parse(optList.Item(i).InnerText);
                        break;
                    case "ReceiverFax":
                        retVal.ReceiverFax = optList.Item(i).InnerText;
                        break;
                    case "ResultCode":
                        retVal.ResultCode = optList.Item(i).InnerText;
                        break;
                    case "ErrorCode":
                        retVal.ErrorCode = optList.Item(i).InnerText;
                        break;
                    case "ErrorInfo":
                        retVal.ErrorInfo = optList.Item(i).InnerText;
                        break;


                }
            }
            return retVal;
        }

        private bool GetUserInfoFromXML(XmlNode topNode, out string firstName, out string lastName, out string displayName, out string companyName)
        {
            // The outs start empty so each one is assigned even when its element is missing. The
            // method returns true in every case that does not throw.
            firstName = string.Empty;
            lastName = string.Empty;
            displayName = string.Empty;
            companyName = string.Empty;

            XmlNodeList optList = topNode.ChildNodes;

            //Automatically go to userInfo node (skip XML type node)
            if (optList.Item(0).Name == "xml")
            {
                optList = optList.Item(0).NextSibling.ChildNodes;
            }

            // Steps into userinfo when it is the first element reached, as the other helpers do
            // with their wrappers.
            if (optList.Item(0).Name == "userinfo")
            {
                optList = optList.Item(0).ChildNodes;
            }

            for (int i = 0; i < optList.Count; i++)
            {
                switch (optList.Item(i).Name)
                {

                    case "FirstName":
                        firstName = optList.Item(i).InnerText;
                        break;
                    case "LastName":
                        lastName = optList.Item(i).InnerText;
                        break;
                    case "DisplayName":
                        displayName = optList.Item(i).InnerText;
                        break;
                    case "CompanyName":
                        companyName = optList.Item(i).InnerText;
                        break;


                }
            }
            return true;
        }

        private IList<FaxAddressBook> GetAddressBooksFromXML(XmlNode topNode)
        {
            // A Type element closes each address book, so Name and AddrBookId must come before
            // Type for the same book, and elements after the last Type are dropped. Name Sales,
            // AddrBookId 7, Type P gives one book: Sales, 7, P.
            IList<FaxAddressBook> retList = new List<FaxAddressBook>();

            FaxAddressBook singleAB = new FaxAddressBook();
            bool endRecord = false;

            XmlNodeList optList = topNode.ChildNodes;

            //Automatically go to address book node (skip XML type node)
            if (optList.Item(0).Name == "xml")
            {
                optList = optList.Item(0).NextSibling.ChildNodes;
            }

            //address book node found, parse into sub-nodes
            if (optList.Count > 0)
            {
                if (optList.Item(0).Name == "addressbooks")
                {
                    optList = optList.Item(0).ChildNodes;
                }
            }

            for (int i = 0; i < optList.Count; i++)
            {
                switch (optList.Item(i).Name)
                {
                    case "Name":
                        singleAB.AddressBookName = optList.Item(i).InnerText;
                        break;

                    case "AddrBookId":
                        // Convert.ToInt64 throws FormatException on non-numeric text, which aborts
                        // the whole list.
                        singleAB.AddressBookId = Convert.ToInt64(optList.Item(i).InnerText);
                        break;

                    case "Type":
                        endRecord = true;
                        singleAB.AddressBookType = optList.Item(i).InnerText;
                        break;


                }

                //if we hit the last entry (Type)
                if (endRecord == true)
                {
                    //new entry time
                    retList.Add(singleAB);

                    // A fresh object per record keeps list entries from sharing fields.
                    singleAB = new FaxAddressBook();
                    endRecord = false;
                }
            }
            return retList;
        }

        
    }
}
