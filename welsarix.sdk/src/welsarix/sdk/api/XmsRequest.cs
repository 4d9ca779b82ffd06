using System;
using System.Net;
using System.IO;
using welsarix.sdk.udt;
using galrania.xfiles;

namespace welsarix.sdk.api
{
	class XmsRequest : IXmsRequest
	{

		/// <summary>
		/// gets the byte stream of the request data. 
		/// the Request object serializes itself to this 
		/// stream and is passed to the Api.
		/// </summary>
		public MemoryStream DataStream { get { return mxData; } }
		/// <summary>gets the result code for this Request</summary>
		public int ResultCode { get { return mxResult.nCode; } }
		/// <summary>gets the result description for this Request. refer to the XMS API documentation on this subject</summary>
		public string ResultInfo { get { return mxResult.sInfo; } }
		/// <summary>gets the extended result description for this Request.
		/// refer to the XMS API documentation on this subject</summary>
		public string ResultInfoEx { get { return mxResult.sInfoEx; } }


		/// <summary>
		/// This counts the deliveries added by the fax, email and group recipient methods. It is
		/// incremented after the fields are written, so the first recipient returns "1", the second
		/// "2", and so on. Notifications and documents never change it.
		/// </summary>
		private int mnDeliveryIndex = 0;
		private MemoryStream mxData = new MemoryStream();
		private XMS.RESULT mxResult = new XMS.RESULT();

		internal XmsRequest()
		{
		}

		/// <summary>
		/// This writes all five header fields every time it is called. Calling it twice appends a
		/// second set rather than replacing the first.
		/// </summary>
		internal void setHeaderInfo(string sSubject, string sNotes, string sTrackingKey, string sScheduleDateTime, int nPriority)
		{
			// Negative priorities are clamped to 0, so -3 is sent as 0. Values above zero are
			// passed on unchanged with no upper bound.
			if(nPriority < 0)
				nPriority = 0;
			XNet.httpAddField(mxData, "xSubject", sSubject);
			XNet.httpAddField(mxData, "xNotes", sNotes);
			XNet.httpAddField(mxData, "xTrackingKey", sTrackingKey);
			XNet.httpAddField(mxData, "xScheduleDateTime", sScheduleDateTime);
			XNet.httpAddField(mxData, "xPriority", nPriority);
		}

		/// <summary>
		/// Enables debug mode on the server. 
		/// Debug details are returned in Message Status.
		/// </summary>
		public void setServerDebug(bool bDebug) 
		{
			XNet.httpAddField(mxData, "xDebug", bDebug);
		}

		/// <summary>
		/// sets a custom "email" message property on the server that may be retrieved via the GetXMSMessageStatus web function.
		/// you may use this property to associate custom tracking information to a message request, 
		/// custom tracking information will be available in notification emails and notification socket events
		/// </summary>
		public void setCustomProperty(string sName, string sValue)
		{
			// Same three fields as setMessageProperty, with the context fixed to "custom". Each
			// call appends a new triple. Name and value are paired with the context written just
			// before them.
			XNet.httpAddField(mxData, "zMessagePropertyContext", "custom");
			XNet.httpAddField(mxData, "zMessagePropertyName", sName);
			XNet.httpAddField(mxData, "zMessagePropertyValue", sValue);
		}

		/// <summary>
		/// sets a custom server message property that may be retrieved via the GetXMSMessageStatus web function.
		/// you may use this property to associate custom tracking information to a message request, 
		/// custom tracking information will be available in notification emails and notification socket events.
		/// </summary>
		public void setMessageProperty(string sContext, string sName, string sValue)
		{
			XNet.httpAddField(mxData, "zMessagePropertyContext", sContext);
			XNet.httpAddField(mxData, "zMessagePropertyName", sName);
			XNet.httpAddField(mxData, "zMessagePropertyValue", sValue);
		}

		/// <summary>
		/// sets a custom server delivery property that may be retrieved via the GetXMSMessageStatus web function.
		/// you may use this property to associate custom tracking information to a delivery, 
		/// custom tracking information will be available in notification emails and notification socket events.
		/// <param name="sRecipientId">the delivery id, the same delivery id returned by the AddRecipientXMS function</param>
		/// </summary>
		public void setRecipientProperty(string sRecipientId, string sContext, string sName, string sValue)
		{
		}

		public void setSenderInfo(string sSenderName, string sSenderCompany, string sSenderPhone, string sSenderFax, string sSenderEmail)
		{
			XNet.httpAddField(mxData, "xSenderName", sSenderName);
			XNet.httpAddField(mxData, "xSenderCompany", sSenderCompany);
			XNet.httpAddField(mxData, "xSenderPhone", sSenderPhone);
			XNet.httpAddField(mxData, "xSenderFax", sSenderFax);
			XNet.httpAddField(mxData, "xSenderEmail", sSenderEmail);
		}

		/// <summary>specifies the default notifications and cover pages that should be used for this request.</summary>
		public void setProfileDefaults(bool bIncludeDefaultNotifications, bool bIncludeDefaultCoverPages)
		{
			XNet.httpAddField(mxData, "xIncludeDefaultNotifications", bIncludeDefaultNotifications);
			XNet.httpAddField(mxData, "xIncludeDefaultCoverPages", bIncludeDefaultCoverPages);
		}

		/// <summary>sets the fax protocol for delivery. the protocol may be V17 or V34.</summary>
		public void setFaxProtocol(string sProtocol)
		{
			// The protocol is uppercased, so "v34" is sent as "V34". Any other value, including an
			// empty string, writes nothing and leaves the server default in place.
			sProtocol = XString.toUpper(sProtocol);
			switch(sProtocol)
			{
				case "V34" : break;
				case "V17" : break;
				default : return;
			}
			XNet.httpAddField(mxData, "xFaxProtocol", sProtocol);
		}

		/// <summary>sets the fax resolution for delivery. the resolution may be 204x98, 200x100, 204x196, 200x200, 300x300, 200x400 or 400x400.</summary>
		public void setFaxResolution(string sResXY)
		{
			// Matching is exact and case-sensitive, with no normalising. "204X98" or " 200x200" is
			// therefore dropped silently and no resolution field is sent.
			switch(sResXY)
			{
				case "204x98"	: break;
				case "200x100": break;
				case "204x196": break;
				case "200x200": break;
				case "300x300": break;
				case "200x400": break;
				case "400x400": break;
				default : return;
			}
			XNet.httpAddField(mxData, "xFaxResolution", sResXY);
		}

		/// <summary>sets the fax identity for delivery. no CPN value is sent in this case.</summary>
		public void setFaxIdentity(string sCSID) 
		{
			// This overload sends only the CSID field. The two-argument overload adds CPN.
			XNet.httpAddField(mxData, "xFaxCSID", sCSID);
		}

		/// <summary>sets the fax identity for delivery.</summary>
		public void setFaxIdentity(string sCSID, string sCPN)
		{
			XNet.httpAddField(mxData, "xFaxCSID", sCSID);
			XNet.httpAddField(mxData, "xFaxCPN", sCPN);
		}

		/// <summary>sets the fax header text for delivery.</summary>
		public void setFaxHeader(string sHeader)
		{
			XNet.httpAddField(mxData, "xFaxHeader", sHeader);
		}

		/// <summary>sets the fax footer text for delivery.</summary>
		public void setFaxFooter(string sFooter)
		{
			XNet.httpAddField(mxData, "xFaxFooter", sFooter);
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using an address, 
		/// like a local contact name or business name. no notifications are specified for the recipient, 
		/// so default notifications specified via the profile will be used for delivery. the return value is the delivery
		/// identity value, which may be used when setting custom delivery properties via the SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFax(string sContactName)
		{
			return addRecipientFax(sContactName, false, false);
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using an address, 
		/// like a local contact name or business name. the return value is the delivery
		/// identity value, which may be used when setting custom delivery properties via the SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFax(string sContactName, bool bNotifyOnSuccess, bool bNotifyOnError)
		{
			// Every recipient method writes the same zRecipient field names in the same order.
			// Unused fields get empty strings, so each recipient contributes a complete block. Add
			// any new field to every variant at the same position.
			XNet.httpAddField(mxData, "zRecipientAddressType", "FAX");
			XNet.httpAddField(mxData, "zRecipientAddressTypeRaw", "0");
			XNet.httpAddField(mxData, "zRecipientDocumentFormat", "TIF");
			XNet.httpAddField(mxData, "zRecipientNotifyOnSuccess", bNotifyOnSuccess);
			XNet.httpAddField(mxData, "zRecipientNotifyOnError", bNotifyOnError);
			XNet.httpAddField(mxData, "zRecipientName", "");
			XNet.httpAddField(mxData, "zRecipientCompany", "");
			XNet.httpAddField(mxData, "zRecipientPhone", "");
			XNet.httpAddField(mxData, "zRecipientFax", "");
			XNet.httpAddField(mxData, "zRecipientEmail", "");
			// With source CONTACT, the given name is sent as the address and all the detail fields
			// stay empty. The server resolves the name.
			XNet.httpAddField(mxData, "zRecipientSource", "CONTACT");
			XNet.httpAddField(mxData, "zRecipientAddress", sContactName);
			XNet.httpAddField(mxData, "zRecipientServerName", "");
			XNet.httpAddField(mxData, "zRecipientLocalPath", "");
			XNet.httpAddField(mxData, "zRecipientUsername", "");
			XNet.httpAddField(mxData, "zRecipientPassword", "");
			XNet.httpAddField(mxData, "zRecipientDomain", "");
			XNet.httpAddField(mxData, "zRecipientAuthentication", "");
			// This counter and return are repeated in every recipient method. Keep them in step so
			// that the ids stay a running count across all recipient kinds. For example, a fax,
			// then an email, then a group recipient return "1", "2" and "3".
			mnDeliveryIndex++;
			return mnDeliveryIndex.ToString();
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using fax, email and phone values, 
		/// like "5553334444", etc. no notifications are specified for the 
		/// recipient, so default notifications specified via the profile will be used for delivery. the return 
		/// value is the delivery identity value, which may be used when setting custom delivery properties via the 
		/// SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFax(string sName, string sCompany, string sPhone, string gardeTec, string sEmail)
		{
			return addRecipientFax(sName, sCompany, sPhone, gardeTec, sEmail, false, false);
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using fax, email and phone values other
		/// than the fax field, which is used as the actual delivery address, all other informaton is made available for informational purposes. 
		/// the return value is the delivery identity value, which may be used when setting custom delivery properties via the 
		/// SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFax(string sName, string sCompany, string sPhone, string gardeTec, string sEmail, bool bNotifyOnSuccess, bool bNotifyOnError)
		{
			XNet.httpAddField(mxData, "zRecipientAddressType", "FAX");
			XNet.httpAddField(mxData, "zRecipientAddressTypeRaw", "0");
			XNet.httpAddField(mxData, "zRecipientDocumentFormat", "TIF");
			XNet.httpAddField(mxData, "zRecipientNotifyOnSuccess", bNotifyOnSuccess);
			XNet.httpAddField(mxData, "zRecipientNotifyOnError", bNotifyOnError);
			XNet.httpAddField(mxData, "zRecipientName", sName);
			XNet.httpAddField(mxData, "zRecipientCompany", sCompany);
			XNet.httpAddField(mxData, "zRecipientPhone", sPhone);
			XNet.httpAddField(mxData, "zRecipientFax", gardeTec);
			XNet.httpAddField(mxData, "zRecipientEmail", sEmail);
			// With source RAW, the fax number itself is sent as the delivery address. The name,
			// company, phone and email fields are sent only as information.
			XNet.httpAddField(mxData, "zRecipientSource", "RAW");
			XNet.httpAddField(mxData, "zRecipientAddress", gardeTec);
			XNet.httpAddField(mxData, "zRecipientServerName", "");
			XNet.httpAddField(mxData, "zRecipientLocalPath", "");
			XNet.httpAddField(mxData, "zRecipientUsername", "");
			XNet.httpAddField(mxData, "zRecipientPassword", "");
			XNet.httpAddField(mxData, "zRecipientDomain", "");
			XNet.httpAddField(mxData, "zRecipientAuthentication", "");
			mnDeliveryIndex++;
			return mnDeliveryIndex.ToString();
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using an address, 
		/// like a local contact name or business name. the server does not apply the contact prefix to the fax address. 
		/// no notifications are specified for the recipient, so default notifications specified via the profile will be used for delivery. 
		/// the return value is the delivery identity value, which may be used when setting custom delivery properties 
		/// via the SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFaxRaw(string sContactName)
		{
			return addRecipientFaxRaw(sContactName, false, false);
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using an address, 
		/// like a local contact name or business name. the server does not apply the contact prefix to the fax address. 
		/// the return value is the delivery identity value, which may be used when setting custom delivery properties 
		/// via the SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFaxRaw(string sContactName, bool bNotifyOnSuccess, bool bNotifyOnError)
		{
			XNet.httpAddField(mxData, "zRecipientAddressType", "FAX");
			// The raw methods differ from addRecipientFax only in sending "1" here instead of "0".
			// The summary describes this flag as telling the server not to apply the contact
			// prefix.
			XNet.httpAddField(mxData, "zRecipientAddressTypeRaw", "1");
			XNet.httpAddField(mxData, "zRecipientDocumentFormat", "TIF");
			XNet.httpAddField(mxData, "zRecipientNotifyOnSuccess", bNotifyOnSuccess);
			XNet.httpAddField(mxData, "zRecipientNotifyOnError", bNotifyOnError);
			XNet.httpAddField(mxData, "zRecipientName", "");
			XNet.httpAddField(mxData, "zRecipientCompany", "");
			XNet.httpAddField(mxData, "zRecipientPhone", "");
			XNet.httpAddField(mxData, "zRecipientFax", "");
			XNet.httpAddField(mxData, "zRecipientEmail", "");
			XNet.httpAddField(mxData, "zRecipientSource", "CONTACT");
			XNet.httpAddField(mxData, "zRecipientAddress", sContactName);
			XNet.httpAddField(mxData, "zRecipientServerName", "");
			XNet.httpAddField(mxData, "zRecipientLocalPath", "");
			XNet.httpAddField(mxData, "zRecipientUsername", "");
			XNet.httpAddField(mxData, "zRecipientPassword", "");
			XNet.httpAddField(mxData, "zRecipientDomain", "");
			XNet.httpAddField(mxData, "zRecipientAuthentication", "");
			mnDeliveryIndex++;
			return mnDeliveryIndex.ToString();
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using fax, email and phone values, 
		/// like "5553334444", etc. the server does not apply the contact prefix to the fax address. 
		/// no notifications are specified for the recipient, so default notifications specified via the profile will be used for 
		/// delivery. the return value is the delivery identity value, which may be used when setting custom delivery properties 
		/// via the SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFaxRaw(string sName, string sCompany, string sPhone, string gardeTec, string sEmail)
		{
			return addRecipientFaxRaw(sName, sCompany, sPhone, gardeTec, sEmail, false, false);
		}

		/// <summary>
		/// adds a recipient to this request. the recipient information to be added is specified using fax, email and phone values, 
		/// like "5553334444", etc. the server does not apply the contact prefix to the fax address. 
		/// the return value is the delivery identity value, which may be used when setting custom delivery properties 
		/// via the SetXMSCustomDeliveryProperty call.
		/// </summary>
		public string addRecipientFaxRaw(string sName, string sCompany, string sPhone, string gardeTec, string sEmail, bool bNotifyOnSuccess, bool bNotifyOnError)
		{
			XNet.httpAddField(mxData, "zRecipientAddressType", "FAX");
			XNet.httpAddField(mxData, "zRecipientAddressTypeRaw", "1");
			XNet.httpAddField(mxData, "zRecipientDocumentFormat", "TIF");
			XNet.httpAddField(mxData, "zRecipientNotifyOnSuccess", bNotifyOnSuccess);
			XNet.httpAddField(mxData, "zRecipientNotifyOnError", bNotifyOnError);
			XNet.httpAddField(mxData, "zRecipientName", sName);
			XNet.httpAddField(mxData, "zRecipientCompany", sCompany);
			XNet.httpAddField(mxData, "zRecipientPhone", sPhone);
			XNet.httpAddField(mxData, "zRecipientFax", gardeTec);
			XNet.httpAddField(mxData, "zRecipientEmail", sEmail);
			XNet.httpAddField(mxData, "zRecipientSource", "RAW");
			XNet.httpAddField(mxData, "zRecipientAddress", gardeTec);
			XNet.httpAddField(mxData, "zRecipientServerName", "");
			XNet.httpAddField(mxData, "zRecipientLocalPath", "");
			XNet.httpAddField(mxData, "zRecipientUsername", "");
			XNet.httpAddField(mxData, "zRecipientPassword", "");
			XNet.httpAddField(mxData, "zRecipientDomain", "");
			XNet.httpAddField(mxData, "zRecipientAuthentication", "");
			mnDeliveryIndex++;
			return mnDeliveryIndex.ToString();
		}

		/// <summary>
		/// adds an Email recipient to this request.
		/// </summary>
		public string addRecipientEmail(string sEmailAddress, string sDocumentFormat)
		{
			return addRecipientEmail("", "", "", "", sEmailAddress, sDocumentFormat);
		}

		/// <summary>
		/// adds an Email recipient to this request.
		/// </summary>
		public string addRecipientEmail(string sName, string sCompany, string sPhone, string gardeTec, string sEmail, string sDocumentFormat)
		{
			// The format is uppercased first and anything other than PDF or TIF becomes PDF. For
			// example, "tif" is sent as "TIF", while "doc" or an empty string is sent as "PDF".
			sDocumentFormat = XString.toUpper(sDocumentFormat);
			switch(sDocumentFormat)
			{
				case "PDF": break;
				case "TIF": break;
				default: sDocumentFormat = "PDF"; break;
			}
			XNet.httpAddField(mxData, "zRecipientAddressType", "EMAIL");
			// Email recipients always send the raw flag "1" and never request per-recipient
			// notifications. Nothing in the signature changes that.
			XNet.httpAddField(mxData, "zRecipientAddressTypeRaw", "1");
			XNet.httpAddField(mxData, "zRecipientDocumentFormat", sDocumentFormat);
			XNet.httpAddField(mxData, "zRecipientNotifyOnSuccess", false);
			XNet.httpAddField(mxData, "zRecipientNotifyOnError", false);
			XNet.httpAddField(mxData, "zRecipientName", sName);
			XNet.httpAddField(mxData, "zRecipientCompany", sCompany);
			XNet.httpAddField(mxData, "zRecipientPhone", sPhone);
			XNet.httpAddField(mxData, "zRecipientFax", gardeTec);
			XNet.httpAddField(mxData, "zRecipientEmail", sEmail);
			XNet.httpAddField(mxData, "zRecipientSource", "RAW");
			XNet.httpAddField(mxData, "zRecipientAddress", sEmail);
			XNet.httpAddField(mxData, "zRecipientServerName", "");
			XNet.httpAddField(mxData, "zRecipientLocalPath", "");
			XNet.httpAddField(mxData, "zRecipientUsername", "");
			XNet.httpAddField(mxData, "zRecipientPassword", "");
			XNet.httpAddField(mxData, "zRecipientDomain", "");
			XNet.httpAddField(mxData, "zRecipientAuthentication", "");
			mnDeliveryIndex++;
			return mnDeliveryIndex.ToString();
		}

		/// <summary>
		/// adds a file recipient to this request.
		/// </summary>
		public string addRecipientFile(string sServerName, string sLocalPath, string sDocumentFormat)
		{
			return "";
		}

		/// <summary>
		/// adds an FTP recipient to this request.
		/// </summary>
		public string addRecipientFtp(string sAddress, string sUsername, string sPassword, string sDocumentFormat)
		{
			return "";
		}

		/// <summary>
		/// adds an HTTP recipient to this request.
		/// </summary>
		public string addRecipientHttp(string sAddress, string sUsername, string sPassword, string sDomain, string sAuthentication,
			string sDocumentFormat)
		{
			return "";
		}

		/// <summary>
		/// adds a group recipient name to this request. the recipient group is added using the specified group name.
		/// </summary>
		public string addRecipientGroup(string sGroupName)
		{
			// A group recipient sends an empty address type and document format. The group name is
			// the address.
			XNet.httpAddField(mxData, "zRecipientAddressType", "");
			XNet.httpAddField(mxData, "zRecipientAddressTypeRaw", "0");
			XNet.httpAddField(mxData, "zRecipientDocumentFormat", "");
			XNet.httpAddField(mxData, "zRecipientNotifyOnSuccess", false);
			XNet.httpAddField(mxData, "zRecipientNotifyOnError", false);
			XNet.httpAddField(mxData, "zRecipientName", "");
			XNet.httpAddField(mxData, "zRecipientCompany", "");
			XNet.httpAddField(mxData, "zRecipientPhone", "");
			XNet.httpAddField(mxData, "zRecipientFax", "");
			XNet.httpAddField(mxData, "zRecipientEmail", "");
			XNet.httpAddField(mxData, "zRecipientSource", "GROUP");
			XNet.httpAddField(mxData, "zRecipientAddress", sGroupName);
			XNet.httpAddField(mxData, "zRecipientServerName", "");
			XNet.httpAddField(mxData, "zRecipientLocalPath", "");
			XNet.httpAddField(mxData, "zRecipientUsername", "");
			XNet.httpAddField(mxData, "zRecipientPassword", "");
			XNet.httpAddField(mxData, "zRecipientDomain", "");
			XNet.httpAddField(mxData, "zRecipientAuthentication", "");
			mnDeliveryIndex++;
			return mnDeliveryIndex.ToString();
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using an email address.
		/// </summary>
		public void addNotificationEmail(string sEmailAddress, string sNotificationEvent)
		{
			addNotificationEmail(sEmailAddress, sNotificationEvent, "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using an email address.
		/// </summary>
		public void addNotificationEmail(string sEmailAddress, string sNotificationEvent, string sDeliveryTemplate)
		{
			// Calling ToUpper on a null event throws a NullReferenceException. An unknown event
			// writes nothing and returns silently, so no partial notification block is ever
			// appended.
			sNotificationEvent = sNotificationEvent.ToUpper();
			switch (sNotificationEvent)
			{
				case "OMS" : break;
				case "OME" : break;
				case "ODS" : break;
				case "ODE" : break;
				default : return;
			}
			XNet.httpAddField(mxData, "zNotificationEventType", sNotificationEvent);
			XNet.httpAddField(mxData, "zNotificationDocumentFormat", "");
			XNet.httpAddField(mxData, "zNotificationDeliveryTemplate", sDeliveryTemplate);
			XNet.httpAddField(mxData, "zNotificationAddressType", "EMAIL");
			XNet.httpAddField(mxData, "zNotificationAddress", sEmailAddress);
			XNet.httpAddField(mxData, "zNotificationServerName", "");
			XNet.httpAddField(mxData, "zNotificationLocalPath", "");
			XNet.httpAddField(mxData, "zNotificationUsername", "");
			XNet.httpAddField(mxData, "zNotificationPassword", "");
			XNet.httpAddField(mxData, "zNotificationDomain", "");
			XNet.httpAddField(mxData, "zNotifiactionAuthentication", "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using file address information.
		/// </summary>
		public void addNotificationFile(string sServerName, string sLocalPath, string sUsername, string sPassword, string sDomain, string sNotificationEvent, string sDocumentFormat)
		{
			addNotificationFile(sServerName, sLocalPath, sUsername, sPassword, sDomain, sNotificationEvent, sDocumentFormat, "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using file address information.
		/// </summary>
		public void addNotificationFile(string sServerName, string sLocalPath, string sUsername, string sPassword, string sDomain, string sNotificationEvent, string sDocumentFormat, string sDeliveryTemplate)
		{
			sNotificationEvent = sNotificationEvent.ToUpper();
			// Both values are uppercased before validation, so a null format throws just like a
			// null event. The event check runs first and can drop the whole notification. The
			// format check only falls back to PDF.
			sDocumentFormat = sDocumentFormat.ToUpper();
			switch (sNotificationEvent)
			{
				case "OMS" : break;
				case "OME" : break;
				case "ODS" : break;
				case "ODE" : break;
				default : return;
			}
			switch (sDocumentFormat)
			{
				case "TIF" : break;
				case "PDF" : break;
				default : sDocumentFormat = "PDF"; break;
			}
			XNet.httpAddField(mxData, "zNotificationEventType", sNotificationEvent);
			XNet.httpAddField(mxData, "zNotificationDocumentFormat", sDocumentFormat);
			XNet.httpAddField(mxData, "zNotificationDeliveryTemplate", sDeliveryTemplate);
			XNet.httpAddField(mxData, "zNotificationAddressType", "FILE");
			// For file notifications the local path is sent both as the address and as the local
			// path.
			XNet.httpAddField(mxData, "zNotificationAddress", sLocalPath);
			XNet.httpAddField(mxData, "zNotificationServerName", sServerName);
			XNet.httpAddField(mxData, "zNotificationLocalPath", sLocalPath);
			XNet.httpAddField(mxData, "zNotificationUsername", sUsername);
			XNet.httpAddField(mxData, "zNotificationPassword", sPassword);
			XNet.httpAddField(mxData, "zNotificationDomain", sDomain);
			XNet.httpAddField(mxData, "zNotifiactionAuthentication", "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using ftp address information.
		/// </summary>
		public void addNotificationFtp(string sAddress, string sUsername, string sPassword, string sNotificationEvent, string sDocumentFormat)
		{
			addNotificationFtp(sAddress, sUsername, sPassword, sNotificationEvent, sDocumentFormat, "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using ftp address information.
		/// </summary>
		public void addNotificationFtp(string sAddress, string sUsername, string sPassword, string sNotificationEvent, string sDocumentFormat, string sDeliveryTemplate)
		{
			sNotificationEvent = sNotificationEvent.ToUpper();
			sDocumentFormat = sDocumentFormat.ToUpper();
			switch (sNotificationEvent)
			{
				case "OMS" : break;
				case "OME" : break;
				case "ODS" : break;
				case "ODE" : break;
				default : return;
			}
			switch (sDocumentFormat)
			{
				case "TIF" : break;
				case "PDF" : break;
				default : sDocumentFormat = "PDF"; break;
			}
			XNet.httpAddField(mxData, "zNotificationEventType", sNotificationEvent);
			XNet.httpAddField(mxData, "zNotificationDocumentFormat", sDocumentFormat);
			XNet.httpAddField(mxData, "zNotificationDeliveryTemplate", sDeliveryTemplate);
			XNet.httpAddField(mxData, "zNotificationAddressType", "FTP");
			XNet.httpAddField(mxData, "zNotificationAddress", sAddress);
			XNet.httpAddField(mxData, "zNotificationServerName", "");
			XNet.httpAddField(mxData, "zNotificationLocalPath", "");
			XNet.httpAddField(mxData, "zNotificationUsername", sUsername);
			XNet.httpAddField(mxData, "zNotificationPassword", sPassword);
			XNet.httpAddField(mxData, "zNotificationDomain", "");
			XNet.httpAddField(mxData, "zNotifiactionAuthentication", "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using http address information.
		/// </summary>
		public void addNotificationHttp(string sAddress, string sUsername, string sPassword, string sDomain, string sAuthenticationType,
			string sNotificationEvent, string sDocumentFormat)
		{
			addNotificationHttp(sAddress, sUsername, sPassword, sDomain, sAuthenticationType, sNotificationEvent, sDocumentFormat, "");
		}

		/// <summary>
		/// adds a notification to this request. the notification is added using http address information.
		/// </summary>
		public void addNotificationHttp(string sAddress, string sUsername, string sPassword, string sDomain, string sAuthenticationType,
			string sNotificationEvent, string sDocumentFormat, string sDeliveryTemplate)
		{
			sNotificationEvent = sNotificationEvent.ToUpper();
			sDocumentFormat = sDocumentFormat.ToUpper();
			// The authentication type is uppercased, so "b" is accepted as "B". Any value outside
			// the five letters is sent as an empty string rather than rejecting the notification.
			sAuthenticationType = sAuthenticationType.ToUpper();
			switch (sNotificationEvent)
			{
				case "OMS" : break;
				case "OME" : break;
				case "ODS" : break;
				case "ODE" : break;
				default : return;
			}
			switch (sDocumentFormat)
			{
				case "TIF" : break;
				case "PDF" : break;
				default : sDocumentFormat = "PDF"; break;
			}
			switch (sAuthenticationType)
			{
				case "B" : break;
				case "D" : break;
				case "K" : break;
				case "P" : break;
				case "W" : break;
				default : sAuthenticationType = ""; break;
			}
			XNet.httpAddField(mxData, "zNotificationEventType", sNotificationEvent);
			XNet.httpAddField(mxData, "zNotificationDocumentFormat", sDocumentFormat);
			XNet.httpAddField(mxData, "zNotificationDeliveryTemplate", sDeliveryTemplate);
			XNet.httpAddField(mxData, "zNotificationAddressType", "HTTP");
			XNet.httpAddField(mxData, "zNotificationAddress", sAddress);
			XNet.httpAddField(mxData, "zNotificationServerName", "");
			XNet.httpAddField(mxData, "zNotificationLocalPath", "");
			XNet.httpAddField(mxData, "zNotificationUsername", sUsername);
			XNet.httpAddField(mxData, "zNotificationPassword", sPassword);
			XNet.httpAddField(mxData, "zNotificationDomain", sDomain);
			XNet.httpAddField(mxData, "zNotifiactionAuthentication", sAuthenticationType);
		}

		/// <summary>
		/// adds a document to this request. this call adds a document using a repository document name to the request. 
		/// the repository indicator and the merge option may also be specified using this call. 
		/// merged documents are combined into a single output document file.
		/// </summary>
		public void addDocumentFromRepository(string sDocumentName, bool bIsMerge)
		{
			XNet.httpAddField(mxData, "zDocumentName", sDocumentName);
			XNet.httpAddField(mxData, "zDocumentType", "");
			XNet.httpAddField(mxData, "zDocumentMerge", bIsMerge);
			XNet.httpAddField(mxData, "zDocumentIsRepository", "1");
			// Repository documents carry no data. Only a file part named after the document is
			// written, and the repository flag "1" tells the server to look the name up.
			XNet.httpAddFileNull(mxData, "zDocumentData", sDocumentName);
		}

		/// <summary>
		/// adds a document to this request. this call adds a document to the request from a local file path. 
		/// merged documents are combined into a single output document file.
		/// </summary>
		public void addDocumentFromFile(string sContentType, string sDocumentName, string sDocumentPath, bool bIsMerge)
		{
			XNet.httpAddField(mxData, "zDocumentName", sDocumentName);
			XNet.httpAddField(mxData, "zDocumentType", sContentType);
			XNet.httpAddField(mxData, "zDocumentMerge", bIsMerge);
			// Non-repository documents send "0" here, followed by the actual data as a file part.
			// The four fields before the file part are written in the same order by every document
			// method.
			XNet.httpAddField(mxData, "zDocumentIsRepository", "0");
			XNet.httpAddFile(mxData, "zDocumentData", sDocumentName, sDocumentPath, sContentType);
		}

		/// <summary>
		/// adds a document to this request. this call adds a document to the request from an http url path. merged documents are combined into a single output document file.
		/// </summary>
		public void addDocumentFromWeb(string sContentType, string sDocumentName, string sDocumentUrl, bool bIsMerge)
		{
			// Any failure while downloading, such as a bad address, a refused connection or an
			// HTTP error status, is caught here. No document is added then, and the request's
			// ResultCode and ResultInfo tell the caller why.
			byte[] xBytes;
			try 
			{
				using (WebClient client = new WebClient())
					xBytes = client.DownloadData(sDocumentUrl);
			}
			catch(Exception e) 
			{
				mxResult.update(XMS.RC.ERROR, "addDocumentFromWeb failed", e.Message);
				return;
			}
			addDocumentFromByteArray(sContentType, sDocumentName, xBytes, bIsMerge);
		}

		/// <summary>
		/// adds a document to this request. this call adds a document to the request from the specified byte array, merged documents are combined into a single output document file.
		/// </summary>
		public void addDocumentFromByteArray(string sContentType, string sDocumentName, byte[] xDocumentData, bool bIsMerge)
		{
			XNet.httpAddField(mxData, "zDocumentName", sDocumentName);
			XNet.httpAddField(mxData, "zDocumentType", sContentType);
			XNet.httpAddField(mxData, "zDocumentMerge", bIsMerge);
			XNet.httpAddField(mxData, "zDocumentIsRepository", "0");
			XNet.httpAddFile(mxData, "zDocumentData", sDocumentName, xDocumentData, sContentType);
		}

		/// <summary>
		/// adds a document to this request. this call adds a document to the request from the specified document string data, 
		/// merged documents are combined into a single output document file.
		/// </summary>
		public void addDocumentFromString(string sContentType, string sDocumentName, string sDocumentData, bool bIsMerge)
		{
			// The string is turned into bytes by XString.convertToBytes and then goes through the
			// byte-array path. The encoding is whatever that helper uses.
			byte[] xBytes = XString.convertToBytes(sDocumentData);
			addDocumentFromByteArray(sContentType, sDocumentName, xBytes, bIsMerge);
		}

		/// <summary>
		/// adds a document to this request. this call adds a document to the request from the specified document stream data, 
		/// merged documents are combined into a single output document file.
		/// </summary>
		public void addDocumentFromStream(string sContentType, string sDocumentName, Stream xDocumentData, bool bIsMerge)
		{
			XNet.httpAddField(mxData, "zDocumentName", sDocumentName);
			XNet.httpAddField(mxData, "zDocumentType", sContentType);
			XNet.httpAddField(mxData, "zDocumentMerge", bIsMerge);
			XNet.httpAddField(mxData, "zDocumentIsRepository", "0");
			// The stream is handed to XNet as it is. This method does not rewind it first.
			XNet.httpAddFile(mxData, "zDocumentData", sDocumentName, xDocumentData, sContentType);
		}
	}
}
