/*
 * Connects the provider to the fax service and to a separate signature service. It covers
 * print-driver settings, document signing, starred messages, favourite contacts, contact deletion
 * and editing, annotation logs and delivery errors. Most public methods open their own client in a
 * using declaration and let it be disposed on return. Methods that return XML-derived objects read
 * the direct children of the returned element, map known element names onto properties and skip
 * the rest. Several methods that wrap a service call report true once that call returns without
 * throwing.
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
    using TaldaVan.Services.Providers.SignatureService;

    using TaldaVan.BusinessObjects;

	#endregion
    public partial class WebServiceProvider : IWebServiceProvider, TaldaVan.Services.Interface.IServiceProvider
    {
        /// <summary>
        /// Method to get the line of code used to set the cookie on personalized drivers
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public PrintDriverCustomForClient GetPrintDriverCustomForClient(long userID)
        {
            // Properties are overwritten only by matching child elements, so a missing element
            // leaves that property as the new object set it.
            PrintDriverCustomForClient printInfo = new PrintDriverCustomForClient();

            using FaxConSoapClient printerClient = new FaxConSoapClient();


           XmlElement retVal = printerClient.GetPrintDriverCustomForClient(userID);

            XmlNodeList tmpList = retVal.ChildNodes;

            for (int x = 0; x < tmpList.Count; x++)
            {
                switch (tmpList.Item(x).Name)
                {
                    case "PrintDriverIsCustom":
                        // Convert.ToBoolean accepts "true" or "false" in any letter case with
                        // surrounding white space. Text such as "1" or "yes" throws
                        // FormatException.
                        printInfo.PrintDriverIsCustom = Convert.ToBoolean(tmpList.Item(x).InnerText);
                        break;
                    case "ClientName":
                        printInfo.ClientName = tmpList.Item(x).InnerText;
                        break;
                    case "CookieDomainURL":
                        printInfo.CookieDomainURL = tmpList.Item(x).InnerText;
                        break;
                    case "CookieName":
                        printInfo.CookieName = tmpList.Item(x).InnerText;
                        break;
                    case "ImageFilename":
                        printInfo.ImageFilename = tmpList.Item(x).InnerText;
                        break;
                }
            }
            return printInfo;
        }

        /// <summary>
        /// Method to process Image data and perform a signature
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="OriginalImageData"></param>
        /// <returns></returns>
        public XmlElement SignDocument(long UserId, byte[] OriginalImageData)
        {
            using SignatureServiceSoapClient ssc = new SignatureServiceSoapClient();
          // The signature client wraps the user id and image bytes in a request body and returns
          // the response's result element, so callers receive the service's XML unchanged.
          return ssc.SignDocumentAndGetInfo(UserId,OriginalImageData);
        }

        public bool SetStarred(string Username, string Password, string messageID)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            faxConClient.SetStarredMessage(Username, Password, messageID);
            // The result is true once the call completes; a failure surfaces as the exception from
            // the client call, not as false.
            return true;
        }
        public bool SetStarred(long UserId, string messageID)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            // The id-based overload reaches a different service operation,
            // SetStarredMessageWithId, taking a user id in place of the username and password.
            faxConClient.SetStarredMessageWithId(UserId,string.Empty,  messageID);
            return true;
        }
        public IList<string> GetStarredMessages(string Username, string Password)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            // The service's list is returned directly as the IList<string>, with no copy into a
            // new list.
            return faxConClient.GetStarredMessageList(Username, Password);
        }

        public IList<string> GetStarredMessages(long UserId)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            return faxConClient.GetStarredMessageListWithId(UserId);
        }


        public bool RemoveStarred(string Username, string Password, string messageID)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            faxConClient.RemoveStarred(Username, Password, messageID);
            return true;
        }


        public bool SetContactFavorite(string Username, string Password, string contactIdentifier)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            faxConClient.AddFavoriteContact(Username, Password, contactIdentifier);
            // Like the starring methods, adding and removing favourites report true whenever the
            // service call returns without throwing.
            return true;
        }

        public IList<string> GetFavoriteContacts(string Username, string Password)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            return faxConClient.GetFavoriteContactsList(Username, Password);
        }

        public bool RemoveContactFavorite(string Username, string Password, string contactIdentifier)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            faxConClient.RemoveFavoriteContact(Username, Password, contactIdentifier);

            return true;
        }


        public bool DeleteContact(string userName, string password, long contactId)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            return faxConClient.DeleteContact(userName, password, contactId);

        }
        /// <summary>
        /// Deletes contacts one at a time over a single client and keeps going after a failure. For
        /// ids 1, 2 and 3 with 2 failing, all three are attempted and the method returns false. An
        /// empty list returns true without any call.
        /// </summary>
        public bool DeleteContacts(string userName, string password, IList<long> contactIdList)
        {
            bool retVal = true;
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            foreach (long contactId in contactIdList)
            {
                bool tmpRetVal = faxConClient.DeleteContact(userName, password, contactId);

                if (tmpRetVal == false)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        public bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string canonicalAddress)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            return faxConClient.EditContact(userName, password, contactId, contactName, companyName, canonicalAddress);

        }

        public bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone)
        {
            return true;
        }

        public string AddAnnotationLog(string Username, string Password, string signatureKey, DateTime annotationDateTime, int pageNumber, AnnotationTypes annotationType)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();

            // The annotation type is sent as its enum member name, so renaming a member of
            // AnnotationTypes changes the text the service receives.
            return faxConClient.AddAnnotation(Username, Password, signatureKey, annotationDateTime, pageNumber, annotationType.ToString());
        }

        public int UpdateAnnotationLog(string Username, string Password, string messageId, string[] annotationKeys)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            ArrayOfString tmpArray = new ArrayOfString();
            // The keys are copied into the service's ArrayOfString type, which the remote
            // operation takes, and the int it returns is passed straight back.
            tmpArray.AddRange(annotationKeys);

            return faxConClient.UpdateAnnotationLog(Username, Password, messageId, tmpArray);
        }

        public int CleanAnnotationLog(string Username, string Password, string[] annotationKeys)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            ArrayOfString tmpArray = new ArrayOfString();
            tmpArray.AddRange(annotationKeys);
            return faxConClient.CleanAnnotationLog(Username, Password, tmpArray);
        }
        
        public BadFaxInfo GetBadFaxInfo(string DeliveryId)
        {
            long deliveryId=0;
            
            // A delivery id that is not a whole number, such as "abc", yields an empty BadFaxInfo
            // without contacting the service. "77" is sent as 77, and its error XML is parsed.
            if (!long.TryParse(DeliveryId, out deliveryId))
                return new BadFaxInfo();

            XmlElement retVal = null;
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            retVal = faxConClient.GetDeliveryErrorInfo(deliveryId);
            return GetBadFaxFromXml(retVal);

        }

        public void UpdateAnnotationLogMessageId(string gardetecUserName, string gardetecPassword, string oldMessageId, string newMessageId)
        {
            using FaxConSoapClient faxConClient = new FaxConSoapClient();
            faxConClient.UpdateAnnotationLogMessageId(gardetecUserName, gardetecPassword, oldMessageId, newMessageId);
        }

        /// <summary>
        /// Method to return delivery error information from xml returned by api
        /// </summary>
        /// <param name="topNode"></param>
        /// <returns></returns>
        private BadFaxInfo GetBadFaxFromXml(XmlNode topNode)
        {
            BadFaxInfo badFaxInfo = new BadFaxInfo();

            XmlNodeList tmpNodeList = topNode.ChildNodes;

            // Descends into a DeliveryError wrapper when that is the first child, then maps each
            // known element. DeliveryId and MessageId go through Int64.Parse and throw on
            // non-numeric text, while the other fields are copied as text.
            if (tmpNodeList.Item(0).Name == "DeliveryError")
                tmpNodeList = tmpNodeList.Item(0).ChildNodes;

            for (int x = 0; x < tmpNodeList.Count; x++)
            {
                switch (tmpNodeList.Item(x).Name)
                {
                    case "DeliveryId":
                        badFaxInfo.DeliveryId = Int64.Parse(tmpNodeList.Item(x).InnerText);
                        break;
                    case "MessageId":
                        badFaxInfo.MessageId = Int64.Parse(tmpNodeList.Item(x).InnerText);
                        break;
                    case "ReceiverFax":
                        badFaxInfo.ReceiverFax = tmpNodeList.Item(x).InnerText;
                        break;
                    case "ResultCode":
                        badFaxInfo.ResultCode = tmpNodeList.Item(x).InnerText;
                        break;
                    case "ErrorCode":
                        badFaxInfo.ErrorCode = tmpNodeList.Item(x).InnerText;
                        break;
                    case "ErrorInfo":
                        badFaxInfo.ErrorInfo = tmpNodeList.Item(x).InnerText;
                        break;
                }
            }

            return badFaxInfo;
        }
    }
}
