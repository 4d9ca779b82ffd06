/*
 * Declares the FaxCon operations as one contract covering users, address books, contacts, cover
 * sheets, stars, favourites, annotations and signing. Most operations take a user name and
 * password on every call, and no signature carries a session token. A few take a numeric user id
 * or contact id instead (GetPrintDriverCustomForClient, SignDocument, AddUserAddressBook,
 * GetUserInformation, GetContactByContactId), and GetBadFaxInfo takes only a delivery id. Inside
 * this namespace IServiceProvider resolves to the local marker interface, not to
 * System.IServiceProvider, even though System is imported.
 */
using System;
using System.Collections.Generic;
using TaldaVan.BusinessObjects;
using System.Xml;

namespace TaldaVan.Services.Interface
{
    /// <summary>
    /// The FaxCon calls: users, address books, contacts, cover sheets, stars, favourites, annotations and signing.
    /// </summary>
    public interface IWebServiceProvider : IServiceProvider
    {
        PrintDriverCustomForClient GetPrintDriverCustomForClient(long userID);
        XmlElement SignDocument(long UserId, byte[] OriginalImageData);
        /// <summary>
        /// Starring has one overload by credentials and one by numeric user id. RemoveStarred
        /// exists only in the credential form, so a caller holding just a user id can set and list
        /// stars but cannot clear them.
        /// </summary>
        bool SetStarred(string Username, string Password, string messageID);
        bool SetStarred(long UserId, string messageID);
        IList<string> GetStarredMessages(string Username, string Password);
        IList<string> GetStarredMessages(long UserId);
        bool RemoveStarred(string Username, string Password, string messageID);
        /// <summary>
        /// Favourites are keyed by a string contact identifier, unlike DeleteContact and
        /// EditContact, which take a long contact id.
        /// </summary>
        bool SetContactFavorite(string Username, string Password, string contactIdentifier);
        IList<string> GetFavoriteContacts(string Username, string Password);
        bool RemoveContactFavorite(string Username, string Password, string contactIdentifier);
        bool DeleteContact(string userName, string password, long contactId);
        bool DeleteContacts(string userName, string password, IList<long> contactIdList);
        /// <summary>
        /// The two EditContact overloads differ in how the address is given: a single canonical
        /// address here, and separate fax, email and phone strings in the next.
        /// AddContactToAddressBook has the same pair of overloads.
        /// </summary>
        bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string canonicalAddress);
        bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone);
        /// <summary>
        /// AddAnnotationLog returns a string. UpdateAnnotationLog and CleanAnnotationLog take
        /// string arrays of annotation keys and return an int.
        /// </summary>
        string AddAnnotationLog(string Username, string Password, string signatureKey, DateTime annotationDateTime, int pageNumber, AnnotationTypes annotationType);
        int UpdateAnnotationLog(string Username, string Password, string messageId, string[] annotationKeys);
        int CleanAnnotationLog(string Username, string Password, string[] annotationKeys);
        BadFaxInfo GetBadFaxInfo(string DeliveryId);
        void UpdateAnnotationLogMessageId(string gardetecUserName, string gardetecPassword, string oldMessageId, string newMessageId);
        bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string canonicalAddress);
        bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone);
        long AddUserAddressBook(long UserId, string AddressBookName);
        UserData LoginUser(string Username, string Password);
        /// <summary>
        /// Reports the outcome as the bool and hands back the four name fields through out
        /// parameters, which are assigned whenever the call returns normally.
        /// </summary>
        bool GetUserInformation(long UserId, out string firstName, out string lastName, out string displayName, out string companyName);
        IList<FaxContact> GetAddressBookContacts(string Username, string Password, long addrBkId);
        /// <summary>
        /// The three folder searches share one shape: a search string plus a start date and an end
        /// date.
        /// </summary>
        IList<FaxMessage> SearchFaxesInbox(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate);
        IList<FaxMessage> SearchFaxesDrafts(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate);
        IList<FaxMessage> SearchFaxesSentItems(string Username, string Password, string SearchString, DateTime StartDate, DateTime EndDate);
        bool UpdateFaxInformation(string Username, string Password, string MessageId, string FaxSubject, string FaxTrackingNumber, string FaxNotes);
        /// <summary>
        /// Login returns only a long, whereas LoginUser returns a UserData.
        /// </summary>
        long Login(string Username, string Password);
        /// <summary>
        /// Neither reset call takes the current password. One takes an email address; the other
        /// takes a temporary password plus the new one.
        /// </summary>
        bool SendResetPasswordEmail(string emailAddress);
        bool ResetUserPassword(string userName, string tempPassword, string newPassword);
        IList<FaxAddressBook> GetAddressBooks(string Username, string Password);
        IList<FaxContact> GetAllContacts(string Username, string Password);
        IList<FaxContact> GetAllContactsExtendedData(string Username, string Password);
        /// <summary>
        /// Looks a contact up by id alone, with no credentials.
        /// </summary>
        FaxContact GetContactByContactId(long ContactId);
        IList<FaxContact> GetUnassignedContacts(string Username, string Password);
        string GetTempRawXml(string Username, string Password);
        IList<string> GetCoverSheets(string Username, string Password);
        IList<string> GetCoverSheetDefault(string Username, string Password);
        IList<FaxContact> SearchContacts(string userName, string password, ContactSearchCriteria csc);
    }
}
