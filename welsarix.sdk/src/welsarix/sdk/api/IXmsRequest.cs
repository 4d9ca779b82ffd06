/*
 * Builds up one outgoing message before it is sent. Setters attach custom, message and
 * per-recipient properties, sender details, profile defaults and fax settings. The add methods
 * register recipients, notifications and documents. Each addRecipient method returns a string, and
 * setRecipientProperty takes a string recipient id as its first argument. The built data is
 * exposed as a MemoryStream, and the outcome is read through ResultCode and ResultInfo.
 * IXmsSession hands out instances from xaMessageCreate and takes them back in xaMessageSend.
 */
using System.IO;

using welsarix.sdk.enums;

namespace welsarix.sdk.api
{
	public interface IXmsRequest
	{
		MemoryStream DataStream { get; }

		int ResultCode { get; }
		string ResultInfo { get; }

		void setCustomProperty(string sName, string sValue);

		/// <summary>
		/// Message properties are addressed by a context plus a name; setRecipientProperty puts a
		/// recipient id in front of the same pair.
		/// </summary>
		void setMessageProperty(string sContext, string sName, string sValue);
		void setRecipientProperty(string sRecipientId, string sContext, string sName, string sValue);

		void setSenderInfo(string sSenderName, string sSenderCompany, string sSenderPhone, string sSenderFax, string sSenderEmail);
		void setProfileDefaults(bool bIncludeDefaultNotifications, bool bIncludeDefaultCoverPages);

		void setFaxProtocol(string sProtocol);
		void setFaxResolution(string sResXY);

		void setFaxIdentity(string sCSID);
		/// <summary>
		/// The two-argument form also takes sCPN alongside the CSID; the one-argument form leaves
		/// it out.
		/// </summary>
		void setFaxIdentity(string sCSID, string sCPN);
		void setFaxHeader(string sHeader);
		void setFaxFooter(string sFooter);

		/// <summary>
		/// The four addRecipientFax forms range from a contact name alone to the full name,
		/// company, phone, gardeTec and email fields, each with or without the success and error
		/// notification flags.
		/// </summary>
		string addRecipientFax(string sContactName);
		string addRecipientFax(string sContactName, bool bNotifyOnSuccess, bool bNotifyOnError);
		string addRecipientFax(string sName, string sCompany, string sPhone, string gardeTec, string sEmail);
		string addRecipientFax(string sName, string sCompany, string sPhone, string gardeTec, string sEmail, bool bNotifyOnSuccess, bool bNotifyOnError);

		/// <summary>
		/// The Raw variants repeat the four addRecipientFax parameter lists exactly.
		/// </summary>
		string addRecipientFaxRaw(string sContactName);
		string addRecipientFaxRaw(string sContactName, bool bNotifyOnSuccess, bool bNotifyOnError);
		string addRecipientFaxRaw(string sName, string sCompany, string sPhone, string gardeTec, string sEmail);
		string addRecipientFaxRaw(string sName, string sCompany, string sPhone, string gardeTec, string sEmail, bool bNotifyOnSuccess, bool bNotifyOnError);

		/// <summary>
		/// Email recipients, unlike fax ones, take a document format string in both overloads, a
		/// string like those in EXmsDocumentFormat.
		/// </summary>
		string addRecipientEmail(string sContactName, string sDocumentFormat);
		string addRecipientEmail(string sName, string sCompany, string sPhone, string gardeTec, string sEmail, string sDocumentFormat);

		/// <summary>
		/// File, FTP and HTTP recipients also end with a document format; only the HTTP form takes
		/// a domain and an authentication string.
		/// </summary>
		string addRecipientFile(string sServerName, string sLocalPath, string sDocumentFormat);
		string addRecipientFtp(string sAddress, string sUsername, string sPassword, string sDocumentFormat);
		string addRecipientHttp(string sAddress, string sUsername, string sPassword, string sDomain, string sAuthentication, string sDocumentFormat);

		string addRecipientGroup(string sGroupName);

		/// <summary>
		/// Every addNotification method comes in a pair, the second adding a trailing
		/// sDeliveryTemplate; all of them take a notification event string, and all but the email
		/// pair also take a document format.
		/// </summary>
		void addNotificationEmail(string sEmailAddress, string sNotificationEvent);
		void addNotificationEmail(string sEmailAddress, string sNotificationEvent, string sDeliveryTemplate);

		void addNotificationFile(string sServerName, string sLocalPath, string sUsername, string sPassword, string sDomain, string sNotificationEvent, string sDocumentFormat);
		void addNotificationFile(string sServerName, string sLocalPath, string sUsername, string sPassword, string sDomain, string sNotificationEvent, string sDocumentFormat, string sDeliveryTemplate);

		void addNotificationFtp(string sAddress, string sUsername, string sPassword, string sNotificationEvent, string sDocumentFormat);
		void addNotificationFtp(string sAddress, string sUsername, string sPassword, string sNotificationEvent, string sDocumentFormat, string sDeliveryTemplate);

		void addNotificationHttp(string sAddress, string sUsername, string sPassword, string sDomain, string sAuthenticationType, string sNotificationEvent, string sDocumentFormat);
		void addNotificationHttp(string sAddress, string sUsername, string sPassword, string sDomain, string sAuthenticationType, string sNotificationEvent, string sDocumentFormat, string sDeliveryTemplate);

		/// <summary>
		/// All six document sources end with bIsMerge; only the repository form takes no content
		/// type and names the document alone.
		/// </summary>
		void addDocumentFromRepository(string sDocumentName, bool bIsMerge);
		void addDocumentFromFile(string sContentType, string sDocumentName, string sDocumentPath, bool bIsMerge);
		void addDocumentFromWeb(string sContentType, string sDocumentName, string sDocumentUrl, bool bIsMerge);
		void addDocumentFromByteArray(string sContentType, string sDocumentName, byte[] xDocumentData, bool bIsMerge);
		void addDocumentFromString(string sContentType, string sDocumentName, string sDocumentData, bool bIsMerge);
		void addDocumentFromStream(string sContentType, string sDocumentName, Stream xDocumentData, bool bIsMerge);
	} //end interface
}
