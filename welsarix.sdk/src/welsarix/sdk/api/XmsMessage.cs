/*
 * Builds a read-only message view from a NameValueCollection of flat keys prefixed owner_, info_,
 * flags_, status_, sender_ and options_fax_. The constructor copies each key once into a private
 * MESSAGE record. Text goes through XString.safeString, counts and codes through XString.toInt,
 * and flags through XString.toBool. The public properties then return the nested parts of that
 * same record, which nothing in the class changes after construction.
 */
using System.Collections.Specialized;

using galrania.xfiles;
using static welsarix.sdk.udt.XMS;

namespace welsarix.sdk.api
{
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create instances; outside
    /// code reaches them through IXmsMessage.
    /// </summary>
    internal class XmsMessage : IXmsMessage
    {
        public MESSAGE.INFO xInfo { get { return mxData.xInfo; } }
        public MESSAGE.STATUS xStatus { get { return mxData.xStatus; } }
        public MESSAGE.SENDER xSender { get { return mxData.xSender; } }
        public MESSAGE.OWNER xOwner { get { return mxData.xOwner; } }
        public MESSAGE.OPTIONS xOptions { get { return mxData.xOptions; } }
        public MESSAGE.FLAGS xFlags { get { return mxData.xFlags; } }
        public MESSAGE.CUSTOM xCustom { get { return mxData.xCustom; } }

        /// <summary>
        /// All seven properties read from this one record, which exists before the constructor body
        /// runs and fills it.
        /// </summary>
        private MESSAGE mxData = new MESSAGE();

        /// <summary>
        /// The NameValueCollection indexer yields null for a missing key and joins the values of a
        /// key added several times with commas. Each XString converter receives that raw text, and
        /// XString decides how null or unparsable input maps to a value.
        /// </summary>
        internal XmsMessage(NameValueCollection xNVC)
        {
            mxData.xOwner.sUserName = XString.safeString(xNVC["owner_username"]);
            mxData.xOwner.sUserId = XString.safeString(xNVC["owner_userid"]);
            mxData.xOwner.sDomain = XString.safeString(xNVC["owner_domain"]);
            mxData.xInfo.sID = XString.safeString(xNVC["info_id"]);
            mxData.xInfo.nNumber = XString.toInt(xNVC["info_number"]);
            mxData.xInfo.sDirection = XString.safeString(xNVC["info_direction"]);
            mxData.xInfo.xDateTime.sCreated = XString.safeString(xNVC["info_datetime_created"]);
            mxData.xInfo.xDateTime.sScheduled = XString.safeString(xNVC["info_datetime_scheduled"]);
            mxData.xInfo.xDateTime.sCompleted = XString.safeString(xNVC["info_datetime_completed"]);
            mxData.xInfo.nPriority = XString.toInt(xNVC["info_priority"]);
            mxData.xInfo.nDeliveryCount = XString.toInt(xNVC["info_deliverycount"]);
            mxData.xInfo.nDocumentCount = XString.toInt(xNVC["info_documentcount"]);
            mxData.xInfo.nPageCount = XString.toInt(xNVC["info_pagecount"]);
            mxData.xInfo.nAttemptCount = XString.toInt(xNVC["info_attemptcount"]);
            mxData.xFlags.bAccessed = XString.toBool(xNVC["flags_accessed"]);
            mxData.xFlags.bProcessed = XString.toBool(xNVC["flags_processed"]);
            mxData.xFlags.bAcknowledged = XString.toBool(xNVC["flags_acknowledged"]);
            mxData.xFlags.bMarkedForDelete = XString.toBool(xNVC["flags_markedfordelete"]);
            mxData.xStatus.nErrorCode = XString.toInt(xNVC["status_errorcode"]);
            mxData.xStatus.sErrorInfo = XString.safeString(xNVC["status_errorinfo"]);
            // The field and key names differ here: the extended error text comes from the
            // status_extendederrorinfo key.
            mxData.xStatus.sErrorInfoEx = XString.safeString(xNVC["status_extendederrorinfo"]);
            // The nested workflow stage is filled from the status_workflow key.
            mxData.xStatus.xWorkflow.sStage = XString.safeString(xNVC["status_workflow"]);
            mxData.xStatus.sLabel = XString.safeString(xNVC["status_label"]);
            mxData.xStatus.bIsComplete = XString.toBool(xNVC["status_iscomplete"]);
            mxData.xStatus.bIsOnHold = XString.toBool(xNVC["status_isonhold"]);
            mxData.xStatus.nPercent = XString.toInt(xNVC["status_percent"]);
            mxData.xStatus.bIsTransmitting = XString.toBool(xNVC["status_istransmitting"]);
            mxData.xStatus.bIsSuccess = XString.toBool(xNVC["status_issuccess"]);
            // Each assignment stands alone, so mixing the info, sender and status groups in this
            // order does not change the result.
            mxData.xInfo.sTrackingKey = XString.safeString(xNVC["info_trackingkey"]);
            mxData.xSender.xContact.sName = XString.safeString(xNVC["sender_contact_name"]);
            mxData.xInfo.sSubject = XString.safeString(xNVC["info_subject"]);
            mxData.xSender.xContact.sCompany = XString.safeString(xNVC["sender_contact_company"]);
            mxData.xInfo.sNotes = XString.safeString(xNVC["info_notes"]);
            // All six fax options stay as text, with no numeric or boolean conversion.
            mxData.xOptions.xFax.sCSID = XString.safeString(xNVC["options_fax_csid"]);
            mxData.xOptions.xFax.sCPN = XString.safeString(xNVC["options_fax_cpn"]);
            mxData.xOptions.xFax.sSpeed = XString.safeString(xNVC["options_fax_speed"]);
            mxData.xOptions.xFax.sProtocol = XString.safeString(xNVC["options_fax_protocol"]);
            mxData.xOptions.xFax.sColor = XString.safeString(xNVC["options_fax_color"]);
            mxData.xOptions.xFax.sResolution = XString.safeString(xNVC["options_fax_resolution"]);
        }
    }
}
