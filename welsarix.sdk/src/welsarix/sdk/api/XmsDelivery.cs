/*
 * Builds a delivery record from the flat name-value collection returned by the server and exposes
 * it through read-only section properties. Keys are named after the descriptor sections (info_,
 * status_, owner_, message_, sender_, receiver_, transmission_) followed by the field name.
 * Repeated items use a zero-based index suffix, such as barcode_data_0. All values are written
 * once in the constructor, and the properties only read back from mxData. The two count keys must
 * be read before anything else, because they size the barcode and document arrays that the indexed
 * loops fill.
 */
using System.Collections.Specialized;

using galrania.xfiles;

using welsarix.sdk.udt;

using DESCRIPTOR = welsarix.sdk.udt.XMS.DELIVERY;

namespace welsarix.sdk.api
{
    /// <summary>
    /// The XmsDelivery class is used to construct an xmsApi IXmsDelivery interface. This class should never be used by a user directly. The XmsSession class constructs an IXmsDelivery interface as a result of certain method calls.
    /// </summary>
    internal class XmsDelivery : IXmsDelivery
    {
        /// <summary>
        /// The primary data source of this IXmsDelivery interface instance. This variable should never be accessed directly, but instead should be accessed via properties.
        /// </summary>
        private DESCRIPTOR mxData;



        /// <summary>
        /// Gets the info structure used as the source of other properties.
        /// </summary>
        /// <value>The info.</value>
        public DESCRIPTOR.INFO xInfo
        {
            // Each section getter reads straight from mxData. Because nothing in this class writes
            // mxData after the constructor, every getter returns what was parsed from the
            // collection.
            get { return mxData.xInfo; }
        }


        /// <summary>
        /// Gets the status structure used as the source of other properties.
        /// </summary>
        /// <value>The status.</value>
        public DESCRIPTOR.STATUS xStatus
        {
            get { return mxData.xStatus; }
        }


        /// <summary>
        /// Gets the sender structure used as the source of other properties.
        /// </summary>
        /// <value>The sender.</value>
        public DESCRIPTOR.SENDER xSender
        {
            get { return mxData.xSender; }
        }


        /// <summary>
        /// Gets the receiver structure used as the source of other properties.
        /// </summary>
        /// <value>The receiver.</value>
        public DESCRIPTOR.RECEIVER xReceiver
        {
            get { return mxData.xReceiver; }
        }


        /// <summary>
        /// Gets the owner structure used as the source of other properties.
        /// </summary>
        /// <value>The owner.</value>
        public DESCRIPTOR.OWNER xOwner
        {
            get { return mxData.xOwner; }
        }


        /// <summary>
        /// Gets the message structure used as the source of other properties.
        /// </summary>
        /// <value>The message.</value>
        public DESCRIPTOR.MESSAGE xMessage
        {
            get { return mxData.xMessage; }
        }


        /// <summary>
        /// Gets the transmission structure used as the source of other properties.
        /// </summary>
        /// <value>The transmission.</value>
        public DESCRIPTOR.TRANSMISSION xTransmission
        {
            get { return mxData.xTransmission; }
        }


        /// <summary>
        /// Gets the custom structure used as the source of other properties.
        /// </summary>
        /// <value>The custom.</value>
        public DESCRIPTOR.CUSTOM xCustom
        {
            get { return mxData.xCustom; }
        }


        /// <summary>
        /// Gets the document array of structures used as the source of other properties.
        /// </summary>
        /// <value>The document array of the delivery.</value>
        public DESCRIPTOR.DOCUMENT[] zDocument
        {
            // Entry i holds the values of document_localpath_i and document_servername_i. The
            // number of entries filled is the integer read from info_documentcount.
            get { return mxData.zDocument; }
        }


        /// <summary>
        /// Gets the barcode array of structures used as the source of other properties.
        /// </summary>
        /// <value>The barcode array of the barcodes found.</value>
        public DESCRIPTOR.BARCODE[] zBarcode
        {
            // Entry i holds the barcode_*_i values. The number of entries filled is the integer
            // read from info_barcodecount.
            get { return mxData.zBarcode; }
        }



        /// <summary>
        /// The XmsDelivery constructor uses the XmsResponse name-value collection as the source of data to construct an IXmsDelivery interface instance.
        /// </summary>
        /// <param name="xNVC"></param>
        internal XmsDelivery(NameValueCollection xNVC)
        {
            // A single index variable is reused by both the barcode loop and the document loop.
            int i;
            int nCount, nBarcodeCount;

            // Both counts come through XString.toInt. For example, info_documentcount "3" and
            // info_barcodecount "2" give nCount 3 and nBarcodeCount 2.
            nCount = XString.toInt(xNVC[ "info_documentcount" ]);
            nBarcodeCount = XString.toInt(xNVC[ "info_barcodecount" ]);

            // The descriptor is created from the two counts before either loop runs. The loops
            // then write zBarcode[0..nBarcodeCount-1] and zDocument[0..nCount-1], so the arrays
            // must hold at least that many entries.
            mxData = new DESCRIPTOR(nCount, nBarcodeCount);

            // With nBarcodeCount 2, this loop reads barcode_grade_0 and barcode_grade_1, and
            // likewise for each other barcode key. A count of zero skips the loop entirely.
            for(i = 0; i < nBarcodeCount; i++)
            {
                // Grade, position (x, y), size (height, width) and page number of barcode i are
                // all parsed with XString.toInt.
                mxData.zBarcode[i].nGrade   = XString.toInt(xNVC[ "barcode_grade_" + i ]);
                mxData.zBarcode[i].nX       = XString.toInt(xNVC[ "barcode_x_" + i ]);
                mxData.zBarcode[i].nY       = XString.toInt(xNVC[ "barcode_y_" + i ]);
                mxData.zBarcode[i].nHeight  = XString.toInt(xNVC[ "barcode_height_" + i ]);
                mxData.zBarcode[i].nWidth   = XString.toInt(xNVC[ "barcode_width_" + i ]);
                mxData.zBarcode[i].nPage    = XString.toInt(xNVC[ "barcode_page_" + i ]);
                // The decoded barcode content and its type name are the only barcode fields kept
                // as strings.
                mxData.zBarcode[i].sData    = XString.safeString(xNVC[ "barcode_data_" + i ]);
                mxData.zBarcode[i].sType    = XString.safeString(xNVC[ "barcode_type_" + i ]);
            }

            // With nCount 3, this loop reads document_localpath_0 through document_localpath_2 and
            // the matching document_servername_i keys.
            for(i = 0; i < nCount; i++)
            {
                mxData.zDocument[i].sLocalPath  = XString.safeString(xNVC[ "document_localpath_" + i ]);
                mxData.zDocument[i].sServerName = XString.safeString(xNVC[ "document_servername_" + i ]);
            }


            // These two counts are read again from the same keys and with the same conversion as
            // the array sizes. As a result, xInfo.nBarcodeCount and xInfo.nDocumentCount equal the
            // lengths this constructor filled.
            mxData.xInfo.nBarcodeCount  = XString.toInt(xNVC["info_barcodecount"]);
            mxData.xInfo.nDocumentCount = XString.toInt(xNVC["info_documentcount"]);
            mxData.xInfo.nNumber        = XString.toInt(xNVC["info_number"]);
            mxData.xInfo.nPageCount     = XString.toInt(xNVC["info_pagecount"]);
            mxData.xInfo.sAddressType   = XString.safeString(xNVC["info_addresstype"]);
            mxData.xInfo.sBillingCode   = XString.safeString(xNVC["info_billingcode"]);
            mxData.xInfo.sDirection     = XString.safeString(xNVC["info_direction"]);
            mxData.xInfo.sID            = XString.safeString(xNVC["info_id"]);
            // Creation and completion times are stored as raw strings.
            // XmsApi.convertDateTime(string) can turn them into a DateTime when needed.
            mxData.xInfo.xDateTime.sCreated     = XString.safeString(xNVC["info_datetime_created"]);
            mxData.xInfo.xDateTime.sCompleted   = XString.safeString(xNVC["info_datetime_completed"]);

            // The four status flags are parsed with XString.toBool, and the attempt counters and
            // error code with XString.toInt.
            mxData.xStatus.bIsComplete      = XString.toBool(xNVC["status_iscomplete"]);
            mxData.xStatus.bIsOnHold        = XString.toBool(xNVC["status_isonhold"]);
            mxData.xStatus.bIsSuccess       = XString.toBool(xNVC["status_issuccess"]);
            mxData.xStatus.bIsTransmitting  = XString.toBool(xNVC["status_istransmitting"]);
            mxData.xStatus.nAttemptCount    = XString.toInt(xNVC["status_attemptcount"]);
            mxData.xStatus.nErrorCode       = XString.toInt(xNVC["status_errorcode"]);
            mxData.xStatus.nMaxAttempts     = XString.toInt(xNVC["status_maxattempts"]);
            // The error text and status label are kept as given. queryDeliveryInfo in the example
            // reads sLabel as the readable status.
            mxData.xStatus.sErrorInfo       = XString.safeString(xNVC["status_errorinfo"]);
            mxData.xStatus.sLabel           = XString.safeString(xNVC["status_label"]);
            // First, last and next attempt times stay as server strings, like the info timestamps.
            mxData.xStatus.xDateTime.sFirstAttempt  = XString.safeString(xNVC["status_datetime_firstattempt"]);
            mxData.xStatus.xDateTime.sLastAttempt   = XString.safeString(xNVC["status_datetime_lastattempt"]);
            mxData.xStatus.xDateTime.sNextAttempt   = XString.safeString(xNVC["status_datetime_nextattempt"]);
            // The workflow stage is the only workflow field filled, taken from
            // status_workflow_stage.
            mxData.xStatus.xWorkflow.sStage = XString.safeString(xNVC["status_workflow_stage"]);

            // Owner domain, user id and user name are copied from the owner_ keys.
            mxData.xOwner.sDomain   = XString.safeString(xNVC["owner_domain"]);
            mxData.xOwner.sUserId   = XString.safeString(xNVC["owner_userid"]);
            mxData.xOwner.sUserName = XString.safeString(xNVC["owner_username"]);

            // The message section holds the message number as an integer and the ID, notes,
            // status, subject and tracking key as strings. The example's Main matches the tracking
            // key of a message to find the one it sent.
            mxData.xMessage.nNumber     = XString.toInt(xNVC["message_number"]);
            mxData.xMessage.sID         = XString.safeString(xNVC["message_id"]);
            mxData.xMessage.sNotes      = XString.safeString(xNVC["message_notes"]);
            mxData.xMessage.sStatus     = XString.safeString(xNVC["message_status"]);
            mxData.xMessage.sSubject    = XString.safeString(xNVC["message_subject"]);
            mxData.xMessage.sTrackingKey    = XString.safeString(xNVC["message_trackingkey"]);

            // The sender contact uses sender_contact_<field> keys. The gardeTec field is filled
            // from the sender_contact_fax key.
            mxData.xSender.xContact.sCompany    = XString.safeString(xNVC["sender_contact_company"]);
            mxData.xSender.xContact.sEmail      = XString.safeString(xNVC["sender_contact_email"]);
            mxData.xSender.xContact.gardeTec        = XString.safeString(xNVC["sender_contact_fax"]);
            mxData.xSender.xContact.sName       = XString.safeString(xNVC["sender_contact_name"]);
            mxData.xSender.xContact.sPhone      = XString.safeString(xNVC["sender_contact_phone"]);
            // The sender's fax CPN and CSID come from sender_fax_cpn and sender_fax_csid.
            mxData.xSender.xFax.sCPN            = XString.safeString(xNVC["sender_fax_cpn"]);
            mxData.xSender.xFax.sCSID           = XString.safeString(xNVC["sender_fax_csid"]);

            // The receiver contact and fax blocks mirror the sender layout with the receiver_
            // prefix. Here too, gardeTec is filled from receiver_contact_fax.
            mxData.xReceiver.xContact.sCompany  = XString.safeString(xNVC["receiver_contact_company"]);
            mxData.xReceiver.xContact.sEmail    = XString.safeString(xNVC["receiver_contact_email"]);
            mxData.xReceiver.xContact.gardeTec      = XString.safeString(xNVC["receiver_contact_fax"]);
            mxData.xReceiver.xContact.sName     = XString.safeString(xNVC["receiver_contact_name"]);
            mxData.xReceiver.xContact.sPhone    = XString.safeString(xNVC["receiver_contact_phone"]);
            mxData.xReceiver.xFax.sCPN          = XString.safeString(xNVC["receiver_fax_cpn"]);
            mxData.xReceiver.xFax.sCSID         = XString.safeString(xNVC["receiver_fax_csid"]);

            // The receiver address is held in several string forms (canonical, cleansed, display,
            // raw), plus a document format and an address type.
            mxData.xReceiver.xAddress.sCanonical        = XString.safeString(xNVC["receiver_address_canonical"]);
            mxData.xReceiver.xAddress.sCleansed         = XString.safeString(xNVC["receiver_address_cleansed"]);
            mxData.xReceiver.xAddress.sDisplay          = XString.safeString(xNVC["receiver_address_display"]);
            mxData.xReceiver.xAddress.sDocumentFormat   = XString.safeString(xNVC["receiver_address_documentformat"]);
            mxData.xReceiver.xAddress.sRaw              = XString.safeString(xNVC["receiver_address_raw"]);
            mxData.xReceiver.xAddress.sType             = XString.safeString(xNVC["receiver_address_type"]);
            // bRaw is read with XString.toBool from the bare receiver_address_component key. The
            // remaining component fields use receiver_address_component_<name> keys.
            mxData.xReceiver.xAddress.xComponent.bRaw   = XString.toBool(xNVC["receiver_address_component"]);
            // Area code, country code, local path and server name are copied as separate component
            // strings.
            mxData.xReceiver.xAddress.xComponent.sAreaCode      = XString.safeString(xNVC["receiver_address_component_areacode"]);
            mxData.xReceiver.xAddress.xComponent.sCountryCode   = XString.safeString(xNVC["receiver_address_component_countrycode"]);
            mxData.xReceiver.xAddress.xComponent.sLocalPath     = XString.safeString(xNVC["receiver_address_component_localpath"]);
            mxData.xReceiver.xAddress.xComponent.sServerName    = XString.safeString(xNVC["receiver_address_component_servername"]);
            // The auth domain, type, user name and password components are stored in the
            // descriptor as plain strings.
            mxData.xReceiver.xAddress.xComponent.sAuthDomain    = XString.safeString(xNVC["receiver_address_component_authdomain"]);
            mxData.xReceiver.xAddress.xComponent.sAuthType      = XString.safeString(xNVC["receiver_address_component_authtype"]);
            mxData.xReceiver.xAddress.xComponent.sAuthUsername  = XString.safeString(xNVC["receiver_address_component_authusername"]);
            mxData.xReceiver.xAddress.xComponent.sAuthPassword  = XString.safeString(xNVC["receiver_address_component_authpassword"]);

            // The ISDN cause code and diagnostic byte are parsed as integers from the
            // transmission_isdn_ keys.
            mxData.xTransmission.xISDN.nCauseCode       = XString.toInt(xNVC["transmission_isdn_causecode"]);
            mxData.xTransmission.xISDN.nDiagnosticByte  = XString.toInt(xNVC["transmission_isdn_diagnosticbyte"]);
            
            // The fax transmission has its own barcode, document and page counts, read from
            // transmission_fax_ keys. Only the info_ counts size the arrays above.
            mxData.xTransmission.xFax.nBarcodeCount         = XString.toInt(xNVC["transmission_fax_barcodecount"]);
            // The call setup, training, duration, release and transmit timing fields are all
            // parsed with XString.toInt.
            mxData.xTransmission.xFax.nCallDuration         = XString.toInt(xNVC["transmission_fax_callduration"]);
            mxData.xTransmission.xFax.nCallRelease          = XString.toInt(xNVC["transmission_fax_callrelease"]);
            mxData.xTransmission.xFax.nCallSetup            = XString.toInt(xNVC["transmission_fax_callsetup"]);
            mxData.xTransmission.xFax.nCallTraining         = XString.toInt(xNVC["transmission_fax_calltraining"]);
            mxData.xTransmission.xFax.nDocumentCount        = XString.toInt(xNVC["transmission_fax_documentcount"]);
            mxData.xTransmission.xFax.nErrorCode            = XString.toInt(xNVC["transmission_fax_errorcode"]);
            mxData.xTransmission.xFax.nPageCount            = XString.toInt(xNVC["transmission_fax_pagecount"]);
            mxData.xTransmission.xFax.nResultCode           = XString.toInt(xNVC["transmission_fax_resultcode"]);
            mxData.xTransmission.xFax.nTransmitDelay        = XString.toInt(xNVC["transmission_fax_transmitdelay"]);
            mxData.xTransmission.xFax.nTransmitDuration     = XString.toInt(xNVC["transmission_fax_transmitduration"]);
            // Bad and total transmitted page counts are stored side by side, as reported by the
            // server.
            mxData.xTransmission.xFax.nTransmitPagesBad     = XString.toInt(xNVC["transmission_fax_transmitpagesbad"]);
            mxData.xTransmission.xFax.nTransmitPagesTotal   = XString.toInt(xNVC["transmission_fax_transmitpagestotal"]);
            // From here on, every fax transmission field is kept as a string.
            mxData.xTransmission.xFax.sCallType             = XString.safeString(xNVC["transmission_fax_calltype"]);
            mxData.xTransmission.xFax.sDateTime             = XString.safeString(xNVC["transmission_fax_datetime"]);
            // The dial string, local and remote CSIDs, numbers, caller IDs and sub-addresses
            // describe both ends of the call.
            mxData.xTransmission.xFax.sDialString           = XString.safeString(xNVC["transmission_fax_dialstring"]);
            mxData.xTransmission.xFax.sLocalCsid            = XString.safeString(xNVC["transmission_fax_localcsid"]);
            mxData.xTransmission.xFax.sLocalNumber          = XString.safeString(xNVC["transmission_fax_localnumber"]);
            mxData.xTransmission.xFax.sLocalCallerId        = XString.safeString(xNVC["transmission_fax_localcallerid"]);
            mxData.xTransmission.xFax.sLocalSubAddress      = XString.safeString(xNVC["transmission_fax_localsubaddress"]);
            // Redirect details and routing digits, prefix and suffix are copied one key each.
            mxData.xTransmission.xFax.sRedirectInfo         = XString.safeString(xNVC["transmission_fax_redirectinfo"]);
            mxData.xTransmission.xFax.sRedirectReason       = XString.safeString(xNVC["transmission_fax_redirectreason"]);
            mxData.xTransmission.xFax.sRemoteCsid           = XString.safeString(xNVC["transmission_fax_remotecsid"]);
            mxData.xTransmission.xFax.sRemoteNumber         = XString.safeString(xNVC["transmission_fax_remotenumber"]);
            mxData.xTransmission.xFax.sRemoteCallerId       = XString.safeString(xNVC["transmission_fax_remotecallerid"]);
            mxData.xTransmission.xFax.sRemoteSubAddress     = XString.safeString(xNVC["transmission_fax_remotesubaddress"]);
            mxData.xTransmission.xFax.sRoutingDigits        = XString.safeString(xNVC["transmission_fax_routingdigits"]);
            mxData.xTransmission.xFax.sRoutingPrefix        = XString.safeString(xNVC["transmission_fax_routingprefix"]);
            mxData.xTransmission.xFax.sRoutingSuffix        = XString.safeString(xNVC["transmission_fax_routingsuffix"]);
            // Carrier, circuit, port, port ID, rate code and service describe the telephone line
            // used.
            mxData.xTransmission.xFax.sTelcoCarrier         = XString.safeString(xNVC["transmission_fax_telcocarrier"]);
            mxData.xTransmission.xFax.sTelcoCircuit         = XString.safeString(xNVC["transmission_fax_telcocircuit"]);
            mxData.xTransmission.xFax.sTelcoPort            = XString.safeString(xNVC["transmission_fax_telcoport"]);
            mxData.xTransmission.xFax.sTelcoPortId          = XString.safeString(xNVC["transmission_fax_telcoportid"]);
            mxData.xTransmission.xFax.sTelcoRateCode        = XString.safeString(xNVC["transmission_fax_telcoratecode"]);
            mxData.xTransmission.xFax.sTelcoService         = XString.safeString(xNVC["transmission_fax_telcoservice"]);
            // The negotiated transmit settings (compression, DTMF, ECM, mode, protocol, speed) end
            // the mapping.
            mxData.xTransmission.xFax.sTransmitCompression  = XString.safeString(xNVC["transmission_fax_transmitcompression"]);
            mxData.xTransmission.xFax.sTransmitDtmf         = XString.safeString(xNVC["transmission_fax_transmitdtmf"]);
            mxData.xTransmission.xFax.sTransmitEcm          = XString.safeString(xNVC["transmission_fax_transmitecm"]);
            mxData.xTransmission.xFax.sTransmitMode         = XString.safeString(xNVC["transmission_fax_transmitmode"]);
            mxData.xTransmission.xFax.sTransmitProtocol     = XString.safeString(xNVC["transmission_fax_transmitprotocol"]);
            mxData.xTransmission.xFax.sTransmitSpeed        = XString.safeString(xNVC["transmission_fax_transmitspeed"]);
        }
    }
}
