/*
 * Wraps a session from an external messaging SDK behind the provider interfaces and keeps two
 * pieces of shared state: the session and the message currently being built. CreateSession must
 * run first. CreateMessage or CreateHoldMessage then stores a request, and the AddDocument,
 * AddCoverPage, AddRecipient, SaveMessage and SendMessage calls act on that request. The folder
 * query methods get message ids for a system folder and turn each id into a FaxMessage through the
 * private GetMessage. Some of them also filter by a case-insensitive search or by status, and most
 * sort the result by message name. GetMessage combines delivery and message info, builds the
 * recipient list and can fill subject and reference from barcode text.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using welsarix.sdk.api;

// Custom class library references
using TaldaVan.BusinessObjects;

namespace TaldaVan.Services.Providers
{
    public class XmsApiProvider : Interface.IXmsApiProvider, Interface.IServiceProvider
    {
        /// <summary>
        /// Set only by CreateSession and never cleared. Most members throw ApplicationException
        /// while it is null.
        /// </summary>
        private IXmsSession xSession;
        /// <summary>
        /// The message under construction. Each CreateMessage or CreateHoldMessage call replaces
        /// it. It stays set after SaveMessage or SendMessage, so the Add methods keep acting on it
        /// until the next create call.
        /// </summary>
        private IXmsRequest xRequest;

        /// <summary>
        /// Member names are passed through ToString() as folder names to xqMessageList, so renaming
        /// a member changes which folder is queried.
        /// </summary>
        private enum SystemFolders
        {
            INBOX,
            OUTBOX,
            CANCELLED,
            FAILED,
            HOLD,
            TRASH,
            SENT
        }


        #region IXmsApiProvider Members

        #region XmsApi Messaging Members

        /// <summary>
        /// Any earlier unsent request held in xRequest is discarded by this assignment.
        /// </summary>
        void Interface.IXmsApiProvider.CreateMessage(string Subject, string Notes, string TrackingKey)
        {

            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call CreateMessage.");
            }

            // create message
            xRequest = xSession.xaMessageCreate(Subject, Notes, TrackingKey);

        }

        /// <summary>
        /// Builds the request with a send time string 30 minutes ahead, produced by
        /// CreateMessageSendTime, plus the value 99, which is passed through as is.
        /// </summary>
        void Interface.IXmsApiProvider.CreateHoldMessage(string Subject, string Notes, string TrackingKey)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call CreateMessage.");
            }

            // create message scheduled 30 minutes from now.
            xRequest = xSession.xaMessageCreate(Subject, Notes, TrackingKey, CreateMessageSendTime(30), 99);

        }

        /// <summary>
        /// This overload reads the document from a file path. DocType, DocName and DocMerge are
        /// passed straight to the request.
        /// </summary>
        void Interface.IXmsApiProvider.AddDocument(string DocType, string DocName, string DocPath, bool DocMerge)
        {
            if (xRequest == null)
            {
                throw new ApplicationException("No message found.  Call CreateMessage before you call AddDocument.");
            }

            // add document
            xRequest.addDocumentFromFile(DocType, DocName, DocPath, DocMerge);
        }

        /// <summary>
        /// Same as the path overload, but the document content comes from a byte array in memory.
        /// </summary>
        void Interface.IXmsApiProvider.AddDocument(string DocType, string DocName, byte[] DocData, bool DocMerge)
        {
            if (xRequest == null)
            {
                throw new ApplicationException("No message found.  Call CreateMessage before you call AddDocument.");
            }

            // add document
            xRequest.addDocumentFromByteArray(DocType, DocName, DocData, DocMerge);
        }

        /// <summary>
        /// Adds a document from the server repository by name, passing true for the merge argument.
        /// </summary>
        void Interface.IXmsApiProvider.AddCoverPage(string CoverPage)
        {
            if (xRequest == null)
            {
                throw new ApplicationException("No message found.  Call CreateMessage before you call AddCoverPage.");
            }

            // add cover page
            xRequest.addDocumentFromRepository(CoverPage, true);
        }

        /// <summary>
        /// Each call adds one more fax recipient to the current request. Nothing here removes
        /// duplicates.
        /// </summary>
        void Interface.IXmsApiProvider.AddRecipient(string Name, string Company, string Phone, string Fax, string Email)
        {
            if (xRequest == null)
            {
                throw new ApplicationException("No message found.  Call CreateMessage before you call AddRecipient.");
            }

            // add recipient
            xRequest.addRecipientFax(Name, Company, Phone, Fax, Email);
        }

        /// <summary>
        /// Delegates to the private DeleteMessage, which does its own session check.
        /// </summary>
        void Interface.IXmsApiProvider.DeleteMessage(string MessageId)
        {
            DeleteMessage(MessageId);
        }

        /// <summary>
        /// The session is checked once up front and again for each id. An empty list deletes
        /// nothing, and a null list throws when enumerated. If one deletion throws, the ids after
        /// it are not processed, and the ones before it stay deleted.
        /// </summary>
        void Interface.IXmsApiProvider.DeleteMessages(List<string> MessageIds)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call DeleteMessage.");
            }

            foreach (string messageId in MessageIds)
            {
                DeleteMessage(messageId);
            }
        }

        /// <summary>
        /// Order matters here: xaMessageHold needs the id that xaMessageSend returns, so the
        /// message is sent first and then moved to HOLD. GetDraftMessages reads drafts back from
        /// that same folder.
        /// </summary>
        string Interface.IXmsApiProvider.SaveMessage()
        {
            if (xRequest == null)
            {
                throw new ApplicationException("No message found.  Call CreateMessage before you call SaveMessage.");
            }

            // send message
            string messageId = xSession.xaMessageSend(xRequest);

            // and place it in the HOLD folder.
            xSession.xaMessageHold(messageId);

            // return the messageId
            return messageId;
        }


        /// <summary>
        /// Returns the id assigned when sending. That id is the key for GetMessage, GetDocument and
        /// DeleteMessage.
        /// </summary>
        string Interface.IXmsApiProvider.SendMessage()
        {
            if (xRequest == null)
            {
                throw new ApplicationException("No message found.  Call CreateMessage before you call SendMessage.");
            }

            // send message
            string messageId = xSession.xaMessageSend(xRequest);

            // and return the messageId
            return messageId;
        }

        /// <summary>
        /// Releases a message previously held by SaveMessage. The return value is the session's
        /// ResultInfo text after the release call, not a message id.
        /// </summary>
        string Interface.IXmsApiProvider.SendSavedMessage(string messageId)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No message found.  Call CreateSession before you call SendSavedMessage.");
            }

            // Send a saved message id in the HOLD folder.
            xSession.xaMessageRelease(messageId);

            // and return the result info
            return xSession.ResultInfo;
        }

        /// <summary>
        /// Each id is loaded through GetMessage. An id whose lookup fails becomes an error
        /// placeholder instead of aborting the whole list, but a null or empty id throws. The
        /// result is sorted by message name.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetMessages(string[] messageList)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetMessages.");
            }

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            foreach (string messageId in messageList)
            {
                faxMessages.Add(GetMessage(messageId));
            }

            return FaxMessageSorter.Sort(faxMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// PageNumber is one-based. For example, PageNumber 2 with MessagesPerPage 10 gives start
        /// 10 and end 20, which loads indices 10 to 19, stopping early at the array length. A page
        /// past the end gives an empty list. PageNumber 0 or less gives a negative start, and the
        /// array access throws. Unlike the other overload, the page keeps the input order and is
        /// not sorted.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetMessages(string[] messageList, int PageNumber, int MessagesPerPage)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetInboxMessages.");
            }

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            int start = (PageNumber - 1) * MessagesPerPage;
            int end = start + MessagesPerPage;

            for (int i = start; i < end && i < messageList.Length; i++)
            {
                    faxMessages.Add(GetMessage(messageList[i]));
            }

            return faxMessages;
        }

        /// <summary>
        /// Both checks run before the try block, so their exceptions reach the caller unwrapped.
        /// Any failure inside the try is rethrown as an ApplicationException that carries only the
        /// inner message text.
        /// </summary>
        byte[] Interface.IXmsApiProvider.GetDocument(String messageId)
        {
            if (string.IsNullOrEmpty(messageId))
            {
                throw new ApplicationException("Invalid messageId value.");
            }
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetDocument.");
            }
            try
            {
                byte[] data;

                // The document is requested as TIF data. The 1 and 0 arguments are passed to
                // xaDocumentDownload as they stand.
                string type = "TIF";
                xSession.xaDocumentDownload(messageId, 1, type, 0, out data);

                return data;
            }
            catch (Exception ex)
            {
                // if error
                throw new ApplicationException("Error loading document: " + ex.Message);
            }
        }

        /// <summary>
        /// Public entry point to the private GetMessage. A failed lookup comes back as a
        /// placeholder whose Sender is "ERROR", not as an exception.
        /// </summary>
        FaxMessage Interface.IXmsApiProvider.GetMessage(string messageId)
        {
            return GetMessage(messageId);

        }

        /// <summary>
        /// Drafts are the messages in the HOLD folder, which is where SaveMessage places them.
        /// MaxResponses is passed through as the listing limit.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetDraftMessages(int MaxResponses)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetDraftMessages.");
            }

            List<FaxMessage> faxMessages = new List<FaxMessage>();
            var messageIds = xSession.xqMessageList(SystemFolders.HOLD.ToString(), true, true, MaxResponses);

                foreach (string msgId in messageIds)
                {
                    faxMessages.Add(GetMessage(msgId));
                }

                return FaxMessageSorter.Sort(faxMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Loads the HOLD folder, tolerating a null id list, then keeps messages whose Subject,
        /// Reference, RecipientFax or Recipient contains SearchString, ignoring case. For example,
        /// "lab" matches a subject of "Lab Results". If the predicate throws, for instance on a
        /// null SearchString, that message counts as no match, so a null search returns an empty
        /// list.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.SearchDraftMessages(int MaxResponses, string SearchString)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call SearchDraftMessages.");
            }

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.HOLD.ToString(), true, true, MaxResponses);

            if (messageIds != null)
            {
                foreach (string msgId in messageIds)
                {
                    faxMessages.Add(GetMessage(msgId));
                }
            }

            List<FaxMessage> results = faxMessages.FindAll(
                delegate(FaxMessage p)
                {
                    try
                    {
                        return p.Subject != null && p.Subject.ToUpper().Contains(SearchString.ToUpper())
                            || p.Reference != null && p.Reference.ToUpper().Contains(SearchString.ToUpper()) ||
                            p.RecipientFax != null && p.RecipientFax.ToUpper().Contains(SearchString.ToUpper()) ||
                            p.Recipient != null && p.Recipient.ToUpper().Contains(SearchString.ToUpper());

                    }
                    catch
                    {
                        return false;
                    }
                }
            );

            if (results == null)
            {
                results = new List<FaxMessage>();
            }

            return FaxMessageSorter.Sort(results, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Returns the raw inbox ids without loading any message. This pairs with the paged
        /// GetMessages overload, so a caller can page through ids and load only one page of
        /// messages.
        /// </summary>
        String[] Interface.IXmsApiProvider.GetInboxMessageList(int MaxResponses)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetInboxMessages.");
            }

            var messageIds = xSession.xqMessageList(SystemFolders.INBOX.ToString(), true, true, MaxResponses);

            return messageIds;
        }

        List<FaxMessage> Interface.IXmsApiProvider.GetInboxMessages(int MaxResponses)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetInboxMessages.");
            }

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.INBOX.ToString(), true, true, MaxResponses);

            foreach (string msgId in messageIds)
            {
                faxMessages.Add(GetMessage(msgId));
            }

            return FaxMessageSorter.Sort(faxMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Both bounds are formatted as an eight-digit date, a dot and a six-digit 24-hour time.
        /// For example, 14:07:09 becomes the suffix ".140709". This is the same layout that
        /// CreateMessageSendTime builds.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetInboxMessages(int MaxResponses, DateTime StartDate, DateTime EndDate)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetInboxMessages.");
            }

            string startDate = StartDate.ToString("yyyyMMdd.HHmmss");
            string endDate = EndDate.ToString("yyyyMMdd.HHmmss");

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.INBOX.ToString(), true, startDate, endDate, true, MaxResponses);

            foreach (string msgId in messageIds)
            {
                faxMessages.Add(GetMessage(msgId));
            }
            return FaxMessageSorter.Sort(faxMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Works like SearchDraftMessages on the dated inbox listing. For received messages it
        /// matches Sender and SenderFax instead of the recipient fields.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.SearchInboxMessages(int MaxResponses, DateTime StartDate, DateTime EndDate, string SearchString)
        {

            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call SearchInboxMessages.");
            }

            string startDate = StartDate.ToString("yyyyMMdd.HHmmss");
            string endDate = EndDate.ToString("yyyyMMdd.HHmmss");

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.INBOX.ToString(), true, startDate, endDate, true, MaxResponses);

            if (messageIds != null)
            {
                foreach (string msgId in messageIds)
                {
                    faxMessages.Add(GetMessage(msgId));
                }
            }
            List<FaxMessage> results = new List<FaxMessage>();
            results = faxMessages.FindAll(
                delegate(FaxMessage p)
                {
                    try
                    {
                        return p.Subject != null && p.Subject.ToUpper().Contains(SearchString.ToUpper())
                            || p.Reference != null && p.Reference.ToUpper().Contains(SearchString.ToUpper()) ||
                            p.Sender != null && p.Sender.ToUpper().Contains(SearchString.ToUpper()) ||
                            p.SenderFax != null && p.SenderFax.ToUpper().Contains(SearchString.ToUpper());
                    }
                    catch
                    {
                        return false;
                    }
                }
            );

            if (results == null)
            {
                results = new List<FaxMessage>();
            }

            return FaxMessageSorter.Sort(results, FaxMessageSortColumns.MessageName);
        }

                        
        /// <summary>
        /// Keeps only messages whose Status equals "COMPLETE". GetMessage already upper-cases
        /// Status. Error placeholders have a null Status, so they are dropped here rather than
        /// returned.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetSentMessages(int MaxResponses, DateTime StartDate, DateTime EndDate)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetSentMessages.");
            }

            string startDate = StartDate.ToString("yyyyMMdd.HHmmss");
            string endDate = EndDate.ToString("yyyyMMdd.HHmmss");

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.SENT.ToString(), true, startDate, endDate, true, MaxResponses);

            foreach(string m in messageIds)
                faxMessages.Add(GetMessage(m));

                var completeMessages = faxMessages.FindAll(
                delegate(FaxMessage p)
                {
                    return p.Status != null && p.Status.ToUpper().Equals("COMPLETE");
                }
            );

            if (completeMessages == null)
            {
                completeMessages = new List<FaxMessage>();
            }

            return FaxMessageSorter.Sort(completeMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Messages in the FAILED folder within the date range are returned without any status
        /// filtering. A null id list is not guarded here.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetFailedMessages(int MaxResponses, DateTime StartDate, DateTime EndDate)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetFailedMessages.");
            }

            string startDate = StartDate.ToString("yyyyMMdd.HHmmss");
            string endDate = EndDate.ToString("yyyyMMdd.HHmmss");

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.FAILED.ToString(), true, startDate, endDate, true, MaxResponses);

            foreach (string msgId in messageIds)
            {
                faxMessages.Add(GetMessage(msgId));
            }

            return FaxMessageSorter.Sort(faxMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// The filter runs only when at least one message loaded; otherwise the empty results list
        /// is returned. The matched fields are the same recipient-side fields that
        /// SearchDraftMessages uses.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.SearchSentMessages(int MaxResponses, DateTime StartDate, DateTime EndDate, string SearchString)
        {

            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call SearchSentMessages.");
            }

            string startDate = StartDate.ToString("yyyyMMdd.HHmmss");
            string endDate = EndDate.ToString("yyyyMMdd.HHmmss");

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.SENT.ToString(), true, startDate, endDate, true, MaxResponses);

            if (messageIds != null)
            {
                foreach (string msgId in messageIds)
                {
                    faxMessages.Add(GetMessage(msgId));
                }
            }

            List<FaxMessage> results = new List<FaxMessage>();

             if(faxMessages.Count > 0)
                results = faxMessages.FindAll(
                delegate(FaxMessage p)
                {
                    try
                    {
                        return p.Subject != null && p.Subject.ToUpper().Contains(SearchString.ToUpper())
                            || p.Reference != null && p.Reference.ToUpper().Contains(SearchString.ToUpper()) ||
                            p.RecipientFax != null && p.RecipientFax.ToUpper().Contains(SearchString.ToUpper()) ||
                            p.Recipient != null && p.Recipient.ToUpper().Contains(SearchString.ToUpper());

                    }
                    catch
                    {
                        return false;
                    }
                }
            );

            if (results == null)
            {
                results = new List<FaxMessage>();
            }
            return FaxMessageSorter.Sort(results, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Uses the xqMessageList overload with a different argument pattern (true, false, true,
        /// MaxResponses) from the HOLD and INBOX listings.
        /// </summary>
        List<FaxMessage> Interface.IXmsApiProvider.GetOutboxMessages(int MaxResponses)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetOutboxMessages.");
            }

            List<FaxMessage> faxMessages = new List<FaxMessage>();

            var messageIds = xSession.xqMessageList(SystemFolders.OUTBOX.ToString(), true, false, true, MaxResponses);

            foreach (string msgId in messageIds)
            {
                faxMessages.Add(GetMessage(msgId));
            }

            return FaxMessageSorter.Sort(faxMessages, FaxMessageSortColumns.MessageName);
        }

        /// <summary>
        /// Combines the SDK's static BUILD and VERSION values into one string, for example "Build:
        /// X, Version: Y".
        /// </summary>
        string Interface.IXmsApiProvider.GetAPIBuildNumber()
        {
            return "Build: " + XmsApi.BUILD + ", Version: " + XmsApi.VERSION;
        }

        /// <summary>
        /// The new session is stored before its ResultCode is returned, whatever that code is.
        /// After this call the null-session checks pass even if the caller ignores a failing code.
        /// Calling it again replaces the previous session.
        /// </summary>
        int Interface.IXmsApiProvider.CreateSession(string ServerPath, int PortNumber, string Username, string Password, out string ResultInfo)
        {

            // create an api object
            xSession = XmsApi.createSession(ServerPath, PortNumber, Username, Password);
            ResultInfo = xSession.ResultInfo.ToString();
            return xSession.ResultCode;
        }

        #endregion

        #endregion

        #region private methods
        /// <summary>
        /// Validation throws before the try block. After that, any failure in the lookups or field
        /// mapping returns a placeholder with only MessageId set and Sender set to "ERROR". Callers
        /// can tell a failed message only by that Sender value or its empty fields.
        /// </summary>
        private FaxMessage GetMessage(string messageId)
        {
            if (string.IsNullOrEmpty(messageId))
            {
                throw new ApplicationException("Invalid messageId value.");
            }
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call GetMessage.");
            }
            try
            {
                // Delivery 1 supplies the header fields: ids, creation time, tracking key, sender,
                // subject, notes, barcode and page count. The message info supplies flags and
                // status.
                IXmsDelivery xDelivery = xSession.xqDeliveryInfo(messageId, 1);
                IXmsMessage xMessageInfo = xSession.xqMessageInfo(messageId);

                FaxMessage faxMessage = new FaxMessage();
                faxMessage.DocumentId = xDelivery.xMessage.nNumber;
                faxMessage.MessageId = xDelivery.xMessage.sID;
                faxMessage.DateSentDate = DateTime.Parse(xDelivery.xInfo.xDateTime.sCreated);
                faxMessage.Reference = xDelivery.xMessage.sTrackingKey;

                faxMessage.IsRead = xMessageInfo.xFlags.bAcknowledged;
                faxMessage.IsComplete = xMessageInfo.xStatus.bIsComplete;
                faxMessage.IsSuccess = xMessageInfo.xStatus.bIsSuccess;
                faxMessage.ErrorCode = xMessageInfo.xStatus.nErrorCode.ToString();
                faxMessage.PercentComplete = xMessageInfo.xStatus.nPercent;
                faxMessage.ErrorInfo = xDelivery.xStatus.sErrorInfo;
                faxMessage.ErrorInfoExtended = xMessageInfo.xStatus.sErrorInfoEx;
                // Status is upper-cased here so that GetSentMessages can compare it with
                // "COMPLETE". A null label throws, and the message becomes the error placeholder.
                faxMessage.Status = xMessageInfo.xStatus.sLabel.ToUpper();

                faxMessage.Sender = xDelivery.xSender.xContact.sName;
                // When the sender has no contact name, the sCPN fax value is used instead, so the
                // inbox search on Sender can still match something.
                if (string.IsNullOrEmpty(faxMessage.Sender))
                {
                    faxMessage.Sender = xDelivery.xSender.xFax.sCPN;
                }
                faxMessage.SenderFax = xDelivery.xSender.xFax.sCPN;
                faxMessage.SenderCompany = xDelivery.xSender.xContact.sCompany;

                faxMessage.Recipient = xDelivery.xReceiver.xContact.sName;
                faxMessage.RecipientCompany = xDelivery.xReceiver.xContact.sCompany;
                faxMessage.RecipientFax = xDelivery.xReceiver.xAddress.sCanonical;

                List<FaxContact> faxContacts = new List<FaxContact>();

                // With exactly one delivery, the already fetched delivery 1 is reused. Otherwise
                // each delivery index from 1 to the count is fetched, and only FAX or EMAIL
                // address types are kept. ContactId is the delivery index, so ids can skip
                // numbers: with three deliveries where the second has another type, the contacts
                // get ids 1 and 3.
                if (xMessageInfo.xInfo.nDeliveryCount == 1)
                {
                    FaxContact faxContact = new FaxContact();
                    faxContact.ContactId = 1;
                    faxContact.ContactName = xDelivery.xReceiver.xContact.sName;
                    faxContact.CompanyName = xDelivery.xReceiver.xContact.sCompany;
                    SetContactBasedOnCanonicalAddress(ref faxContact, xDelivery.xReceiver.xAddress.sCanonical);

                    // Adding to contact list
                    faxContacts.Add(faxContact);
                }
                else
                {
                    for (int i = 1; i <= xMessageInfo.xInfo.nDeliveryCount; i++)
                    {
                        IXmsDelivery xRecipientDelivery = xSession.xqDeliveryInfo(messageId, i);
                        if(xRecipientDelivery.xInfo.sAddressType == "FAX" || xRecipientDelivery.xInfo.sAddressType == "EMAIL"){
                            FaxContact faxContact = new FaxContact();
                            faxContact.ContactId = i;
                            faxContact.ContactName = xRecipientDelivery.xReceiver.xContact.sName;
                            faxContact.CompanyName = xRecipientDelivery.xReceiver.xContact.sCompany;
                            SetContactBasedOnCanonicalAddress(ref faxContact, xRecipientDelivery.xReceiver.xAddress.sCanonical);
                            // Adding to contact list
                            faxContacts.Add(faxContact);
                        }
                    }
                }
                faxMessage.Recipients = faxContacts;

                // Uses the transmitted fax page count and falls back to the delivery info page
                // count when the transmitted count is below 1, for example when nothing has been
                // transmitted yet.
                faxMessage.NumberPages = xDelivery.xTransmission.xFax.nPageCount;
                if (faxMessage.NumberPages < 1)
                {
                    faxMessage.NumberPages = xDelivery.xInfo.nPageCount;
                }

                // A null subject or notes throws on ToString(), and the whole message then falls
                // through to the error placeholder.
                faxMessage.Subject = xDelivery.xMessage.sSubject.ToString();
                faxMessage.Notes = xDelivery.xMessage.sNotes.ToString();

                faxMessage.DeliveryId = xDelivery.xInfo.sID;

                // Only the first barcode is read. HasBarcodePage becomes true when either parsed
                // part is non-empty. Barcode values only fill Subject or Reference when the
                // delivery left that field empty, so the existing values take precedence.
                if (xDelivery.zBarcode != null && xDelivery.zBarcode.Length > 0 && !string.IsNullOrEmpty(xDelivery.zBarcode[0].sData))
                {
                    string barcode = xDelivery.zBarcode[0].sData;
                    string[] subjectAndReference = GetBarcodeSubjectAndReference(barcode);

                    if (subjectAndReference.Length == 2 && (!string.IsNullOrEmpty(subjectAndReference[0]) || !string.IsNullOrEmpty(subjectAndReference[1])))
                    {
                        faxMessage.HasBarcodePage = true;
                    }

                    if (string.IsNullOrEmpty(faxMessage.Subject))
                    {
                        faxMessage.Subject = subjectAndReference[0];
                    }

                    if (string.IsNullOrEmpty(faxMessage.Reference))
                    {
                        faxMessage.Reference = subjectAndReference[1];
                    }
                }

                // The page count is derived again with the same fallback rule, just before the
                // barcode adjustment below.
                faxMessage.NumberPages = xDelivery.xTransmission.xFax.nPageCount;
                if (faxMessage.NumberPages < 1)
                {
                    faxMessage.NumberPages = xDelivery.xInfo.nPageCount;
                }

                // A detected barcode page is not counted as content. For example, 4 pages with a
                // barcode become 3, while a single page stays 1 so the count never reaches 0.
                if (faxMessage.HasBarcodePage && faxMessage.NumberPages > 1)
                {
                    faxMessage.NumberPages = faxMessage.NumberPages - 1;
                }

                // NOT SUPPORTED AT THIS TIME
                faxMessage.IsStarred = false;
                faxMessage.IsSenderFavorite = false;
                faxMessage.IsRecipientFavorite = false;

                return faxMessage;
            }
            catch (Exception)
            {
                FaxMessage errMessage = new FaxMessage()
                {
                    MessageId = messageId, Sender = "ERROR"     };
                return errMessage;
            }
        }

        /// <summary>
        /// Always returns two strings, subject then tracking, with empty strings for parts that are
        /// absent. Keys are matched ignoring case, but values keep their original case and are not
        /// trimmed. For example, "SUBJECT=Invoice TRACKING=A12" gives subjectStart 8, trackingIndex
        /// 16 and trackingStart 25, which yields "Invoice " with its trailing space and "A12".
        /// </summary>
        private string[] GetBarcodeSubjectAndReference(string barcodeText)
        {
            List<string> values = new List<string>() { string.Empty, string.Empty };
            bool hasSubject = barcodeText.ToUpper().Contains("SUBJECT=");
            bool hasTracking = barcodeText.ToUpper().Contains("TRACKING=");
            int subjectIndex = 0;
            int trackingIndex = 0;
            int subjectLength = 0;
            int trackingLength = 0;

            if (hasSubject)
            {
                subjectIndex = barcodeText.ToUpper().IndexOf("SUBJECT=");
            }

            if (hasTracking)
            {
                trackingIndex = barcodeText.ToUpper().IndexOf("TRACKING=");
            }

            int subjectStart = subjectIndex + "SUBJECT=".Length;
            int trackingStart = trackingIndex + "TRACKING=".Length;

            // TRACKING= must come after SUBJECT=, because the subject value runs up to the
            // tracking key. If the order is reversed, both values are returned empty.
            if (hasSubject && hasTracking && subjectStart >= trackingStart)
            {
                return values.ToArray();
            }

            if (hasSubject)
            {
                if (hasTracking)
                {
                    // The subject runs from the end of SUBJECT= to the start of TRACKING=, so any
                    // separator between them stays in the subject. Without a tracking key, the
                    // subject runs to the end of the text.
                    subjectLength = trackingIndex - subjectStart;
                }
                else
                {
                    subjectLength = barcodeText.Length - subjectStart;
                }
            }

            if (hasTracking)
            {
                trackingLength = barcodeText.Length - trackingStart;
            }

            if (hasSubject)
            {
                values[0] = barcodeText.Substring(subjectStart, subjectLength);
            }

            if (hasTracking)
            {
                values[1] = barcodeText.Substring(trackingStart, trackingLength);
            }

            return values.ToArray();
        }

        /// <summary>
        /// Every delete path goes through here. The true argument is passed to xaMessageDelete as
        /// it stands.
        /// </summary>
        private void DeleteMessage(string MessageId)
        {
            if (xSession == null)
            {
                throw new ApplicationException("No session found.  Call CreateSession before you call DeleteMessage.");
            }

            // delete message from messaging system
            xSession.xaMessageDelete(MessageId, true);
        }

        /// <summary>
        /// Uses local time from DateTime.Now and formats it as an eight-digit date, a dot and a
        /// six-digit 24-hour time. For example, 30 minutes after 09:45:00 gives a time part of
        /// ".101500". Crossing midnight also moves the date part forward.
        /// </summary>
        private string CreateMessageSendTime(int fromNow)
        {
            DateTime msgTime = DateTime.Now.AddMinutes(fromNow);
            string time = string.Format("{0:yyyyMMdd}", msgTime) + "." + string.Format("{0:HHmmss}", msgTime);

            return time;
        }

        /// <summary>
        /// An "@" after the first character marks an email address. No "@", or one at position 0,
        /// makes the address a fax number. A null address throws, which in GetMessage produces the
        /// error placeholder.
        /// </summary>
        private void SetContactBasedOnCanonicalAddress(ref FaxContact faxContact, string canonicalAddress)
        {
            if (canonicalAddress.IndexOf("@") > 0)
            {
                faxContact.EmailAddress = canonicalAddress;
                faxContact.FaxDeliveryType = "email";
            }
            else
            {
                faxContact.FaxNumber = canonicalAddress;
                faxContact.FaxDeliveryType = "fax";
            }
        }

        #endregion

    }


}
