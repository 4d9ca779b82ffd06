/*
 * Declares the XMS messaging calls. A message is assembled in steps: CreateMessage or
 * CreateHoldMessage first, then AddDocument, AddCoverPage and AddRecipient, then SaveMessage or
 * SendMessage. The add calls take no message id and return nothing, and SaveMessage and
 * SendMessage are the only build calls that return a string. A saved message can later be sent by
 * id through SendSavedMessage. CreateSession is the only call that takes a server path, port, user
 * name and password; no other call takes credentials.
 */
using System;
using System.Collections.Generic;
using TaldaVan.BusinessObjects;

namespace TaldaVan.Services.Interface
{
    /// <summary>
    /// Messaging through the XMS fax server: build, save and send messages, list and read folders.
    /// </summary>
    public interface IXmsApiProvider : IServiceProvider
    {
        void CreateMessage(string Subject, string Notes, string TrackingKey);
        void CreateHoldMessage(string Subject, string Notes, string TrackingKey);
        void AddDocument(string DocType, string DocName, string DocPath, bool DocMerge);
        /// <summary>
        /// The two AddDocument overloads differ only in whether the document is given as a path or
        /// as bytes.
        /// </summary>
        void AddDocument(string DocType, string DocName, byte[] DocData, bool DocMerge);
        void AddCoverPage(string CoverPage);
        void AddRecipient(string Name, string Company, string Phone, string Fax, string Email);
        void DeleteMessage(string MessageId);
        void DeleteMessages(List<string> MessageIds);
        string SaveMessage();
        string SendMessage();
        string SendSavedMessage(string messageId);
        List<FaxMessage> GetMessages(string[] messageList);
        /// <summary>
        /// Adds a page number and a page size to the same list of message ids that the first
        /// overload takes.
        /// </summary>
        List<FaxMessage> GetMessages(string[] messageList, int PageNumber, int MessagesPerPage);
        byte[] GetDocument(String messageId);
        FaxMessage GetMessage(string messageId);
        List<FaxMessage> GetDraftMessages(int MaxResponses);
        List<FaxMessage> SearchDraftMessages(int MaxResponses, string SearchString);
        String[] GetInboxMessageList(int MaxResponses);
        List<FaxMessage> GetInboxMessages(int MaxResponses);
        List<FaxMessage> GetInboxMessages(int MaxResponses, DateTime StartDate, DateTime EndDate);
        List<FaxMessage> SearchInboxMessages(int MaxResponses, DateTime StartDate, DateTime EndDate, string SearchString);
        List<FaxMessage> GetSentMessages(int MaxResponses, DateTime StartDate, DateTime EndDate);
        List<FaxMessage> GetFailedMessages(int MaxResponses, DateTime StartDate, DateTime EndDate);
        List<FaxMessage> SearchSentMessages(int MaxResponses, DateTime StartDate, DateTime EndDate, string SearchString);
        List<FaxMessage> GetOutboxMessages(int MaxResponses);
        string GetAPIBuildNumber();
        /// <summary>
        /// Returns an int and passes its text result back through ResultInfo.
        /// </summary>
        int CreateSession(string ServerPath, int PortNumber, string Username, string Password, out string ResultInfo);
    }
}
