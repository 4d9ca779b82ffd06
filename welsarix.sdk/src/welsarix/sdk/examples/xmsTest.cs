/*
 * A console example for the session API. Main sends a TIF file to a fax number through sendFax,
 * then opens a new session and finds the sent message by its tracking key. It then passes the ID
 * of the message's delivery to queryDeliveryInfo, which reads delivery details and downloads the
 * document. batch, testSend and testAdmin are separate demos against a fixed server; they read
 * ResultCode and ResultInfo after each call. Sessions created without bUseExceptions report
 * failures through those properties. testSend passes true instead.
 */
using System;

namespace welsarix.sdk.examples
{
    public class XmsTest
    {
        /// <summary>
        /// Main expects six arguments in the order shown below. Too few arguments or a non-numeric
        /// port raise an exception, which the general catch prints.
        /// </summary>
        internal static void Main(string[] args)
        {
            try
            {
                // xmsTest <server> <port> <username> <password> <tif file> <fax number>
                int nPort = int.Parse(args[1]);
                // The key is "SDK-" followed by the current tick count. It is sent with the
                // message and later used to recognise it among the listed messages.
                string sTrackingKey = "SDK-" + DateTime.Now.Ticks;
                // Arguments map by position: args[5] becomes the recipient fax and args[4] the
                // document path. The document name is just the file-name part of that path, and
                // the type is "TIF".
                int nResult = sendFax(args[0], nPort, args[2], args[3], "SDK", "", "", "", "", "SDK example", "", sTrackingKey,
                        "Recipient", "", "", args[5], "", "TIF", System.IO.Path.GetFileName(args[4]), args[4]);
                Console.Out.WriteLine("sendFax: " + nResult);
                // A nonzero result from sendFax ends the run before any query is made.
                if (nResult != 0) return;
                api.IXmsSession xSession = api.XmsApi.createSession(args[0], nPort, args[2], args[3]);
                // the message just sent is the newest in the folder it landed in
                string sMessageId = null;
                // Each listed ID is looked up with xqMessageInfo. There is no break, so if several
                // IDs match the tracking key, the last one found across Outbox, Sent and Failed is
                // kept.
                foreach (string sFolder in new[] { enums.EXmsSystemFolder.Outbox, enums.EXmsSystemFolder.Sent, enums.EXmsSystemFolder.Failed })
                    foreach (string sId in xSession.xqMessageList(sFolder, true, true, 1))
                        if (xSession.xqMessageInfo(sId).xInfo.sTrackingKey == sTrackingKey) sMessageId = sId;
                // sMessageId stays null only when no listed message in the three folders carried
                // the tracking key.
                if (sMessageId == null)
                {
                    Console.Out.WriteLine("no message was sent");
                    return;
                }
                Console.Out.WriteLine("message id: " + sMessageId + " (" + xSession.xqMessageInfo(sMessageId).xStatus.sLabel + ")");
                // The ID is taken from the delivery record that xqDeliveryInfo returns for index 1
                // of this message.
                string sDeliveryId = xSession.xqDeliveryInfo(sMessageId, 1).xInfo.sID;
                // queryDeliveryInfo opens its own session, downloads the TIF to download.tif and
                // returns a code, which is printed next to the delivery ID.
                Console.Out.WriteLine("delivery " + sDeliveryId + ": " + queryDeliveryInfo(args[0], nPort, args[2], args[3], sDeliveryId, "TIF", "download.tif"));
            }
            catch(api.XmsException x)
            {
                // XmsException is caught before Exception because it is more specific. Its Code
                // and Info are printed on separate lines.
                Console.Out.WriteLine(x.Code.ToString());
                Console.Out.WriteLine(x.Info);
            }
            catch(Exception x)
            {
                Console.Out.WriteLine(x.Message);
            }
        }

        /// <summary>
        /// Every call's ResultCode and ResultInfo overwrite the previous values and are never
        /// checked, so the request is sent even if session creation failed.
        /// </summary>
        internal static void batch(string sTo, string sFrom, string sSubject, string sTrackingKey, string gardeTecNumber, string sFile)
        {
            api.IXmsSession xFaxSystem;
            api.IXmsRequest xRequest;
            string sResult = "";
            int nResultCode = 0;
            string sResultInfo = "";

            xFaxSystem = api.XmsApi.createSession("faxserver.example", 80, "admin", "password");
            nResultCode = xFaxSystem.ResultCode;
            sResultInfo = xFaxSystem.ResultInfo;

            xRequest = xFaxSystem.xaMessageCreate(sSubject, "", sTrackingKey);
            nResultCode = xRequest.ResultCode;
            sResultInfo = xRequest.ResultInfo;

            xRequest.setSenderInfo("SDK", "", "", "", "");
            xRequest.addRecipientFax(sTo, "", "", gardeTecNumber, "");
            xRequest.addDocumentFromFile("TIF", "file.tif", sFile, false);
            xRequest.setProfileDefaults(false, true);

            sResult = xFaxSystem.xaMessageSend(xRequest);
            nResultCode = xFaxSystem.ResultCode;
            sResultInfo = xFaxSystem.ResultInfo;
            // ResultInfoEx replaces the ResultInfo value read just before. Only sResult is
            // printed.
            sResultInfo = xFaxSystem.ResultInfoEx;

            Console.Out.WriteLine(sResult);
        }


        internal static void testSend()
        {
            api.IXmsSession xFaxSystem;
            api.IXmsRequest xRequest;
            string sResult = "";
            int nResultCode = 0;
            string sResultInfo = "";

            // With bUseExceptions true, failures in this demo are raised as exceptions. testSend
            // has no catch, so they reach its caller.
            xFaxSystem = api.XmsApi.createSession("faxserver.example", 80, "admin", "password", true);
            nResultCode = xFaxSystem.ResultCode;
            sResultInfo = xFaxSystem.ResultInfo;

            // This uses the five-argument xaMessageCreate overload with an empty schedule string
            // and priority 50.
            xRequest = xFaxSystem.xaMessageCreate("TEST", "", "SDK", "", 50);
            nResultCode = xRequest.ResultCode;
            sResultInfo = xRequest.ResultInfo;

            xRequest.setSenderInfo("SDK", "AX", "", "", "");
            xRequest.addRecipientEmail("user@mail.example", "TIF");
            xRequest.addDocumentFromFile("TIF", "file.tif", "barcode.tif", false);
            xRequest.setProfileDefaults(false, false);

            sResult = xFaxSystem.xaMessageSend(xRequest);
            nResultCode = xFaxSystem.ResultCode;
            sResultInfo = xFaxSystem.ResultInfo;
            sResultInfo = xFaxSystem.ResultInfoEx;

            Console.Out.WriteLine(sResult);
        }


        /// <summary>
        /// A sequence of folder, download and query calls with fixed IDs. The result code and info
        /// are read after each one but not acted on.
        /// </summary>
        internal static void testAdmin()
        {
            api.IXmsSession xSession;
            api.IXmsMessage xXmsMessage;
            api.IXmsDelivery xDelivery;
            int nResultCode = 0;
            string sRX;
            string[] zRX;

            xSession = api.XmsApi.createSession("faxserver.example", 80, "admin", "password");
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;

            xSession.xuMessageFolder("message id", "sdk");
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;

            xSession.xaDocumentDownload(1001910, 1, "TIF", 0, "download.tif");
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;

            xSession.xaDocumentDownload(1001910, 1, "PDF", 0, "download.pdf");
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;

            zRX = xSession.xqFolderList();
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;

            // Prints each string returned by xqFolderList, one per line.
            foreach(string sMessageId in zRX)
                Console.Out.WriteLine(sMessageId);


            xDelivery = xSession.xqDeliveryInfo(1002105, 1);
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;

            xXmsMessage = xSession.xqMessageInfo(1002105);
            nResultCode = xSession.ResultCode;
            sRX = xSession.ResultInfo;
        }


        /// <summary>
        /// Returns 0 on success. It returns udt.XMS.RC.ERROR if the session cannot be created, or
        /// the session's ResultCode if the send fails. Results of the create, add and set calls on
        /// the request are not checked; only the session state after xaMessageSend is.
        /// </summary>
        public static int sendFax(string sServer, int nPort, string sUsername, string sPassword,
                                    string sSenderName, string sSenderCompany, string sSenderPhone, string sSenderFax, string sSenderEmail,
                                    string sSubject, string sNotes, string sTrackingKey,
                                    string sRecipientName, string sRecipientCompany, string sRecipientPhone, string sRecipientFax, string sRecipientEmail,
                                    string sDocumentType, string sDocumentName, string sDocumentPath)
        {
            string sRX_1;
            string sRX_2 = "";
            string sScheduleDateTime = "";
            // The message is sent unscheduled (empty date string) at priority 50, and the document
            // is added without merging.
            int nPriority = 50;
            bool bMerge = false;
            api.IXmsSession xFaxSystem;
            api.IXmsRequest xRequest;

            xFaxSystem = api.XmsApi.createSession(sServer, nPort, sUsername, sPassword);
            if(xFaxSystem.ResultCode != 0)
            {
            	sRX_1 = xFaxSystem.ResultInfo;
                return udt.XMS.RC.ERROR;
            }


            xRequest = xFaxSystem.xaMessageCreate(sSubject, sNotes, sTrackingKey, sScheduleDateTime, nPriority);
            xRequest.addRecipientFax(sRecipientName, sRecipientCompany, sRecipientPhone, sRecipientFax, sRecipientEmail);
            xRequest.addDocumentFromFile(sDocumentType, sDocumentName, sDocumentPath, bMerge);
            xRequest.setSenderInfo(sSenderName, sSenderCompany, sSenderPhone, sSenderFax, sSenderEmail);

            // The returned string is kept but not used. Success is decided only by
            // xFaxSystem.ResultCode.
            sRX_2 = xFaxSystem.xaMessageSend(xRequest);
            if(xFaxSystem.ResultCode != 0)
            {
                sRX_1 = xFaxSystem.ResultInfo;
                return xFaxSystem.ResultCode;
            }
            return 0;
        }


        /// <summary>
        /// Returns udt.XMS.RC.ERROR if the session cannot be created, otherwise 0. The delivery
        /// fields are only read, and the download result is not checked.
        /// </summary>
        public static int queryDeliveryInfo(string sServer, int nPort, string sUsername, string sPassword, string sDeliveryId, string sDownloadFormat, string sDownloadFile)
        {
            api.IXmsSession xFaxSystem;
            api.IXmsDelivery xDelivery;
            string sRX;

            xFaxSystem = api.XmsApi.createSession(sServer, nPort, sUsername, sPassword);
            if(xFaxSystem.ResultCode != 0)
            {
            	sRX = xFaxSystem.ResultInfo;
                return udt.XMS.RC.ERROR;
            }


            xDelivery = xFaxSystem.xqDeliveryInfo(sDeliveryId);
            sRX = xDelivery.xStatus.sLabel;
            sRX = xDelivery.xSender.xContact.sName;
            sRX = xDelivery.xSender.xFax.sCSID;

            int nLength = xDelivery.zBarcode.Length;
            // The barcode array may be empty, so its first entry is read only when the length is
            // positive.
            if(nLength > 0)
            {
                sRX = xDelivery.zBarcode[0].sData;
                sRX = xDelivery.zBarcode[0].sType;
            }
            sRX = xDelivery.zDocument[0].sLocalPath;
            sRX = xDelivery.zDocument[0].sServerName;
            // Looks up the custom property named "uid" on the delivery.
            sRX = xDelivery.xCustom.zProperty["uid"];

            // Downloads the delivery's document in sDownloadFormat to sDownloadFile, passing 0 as
            // the third argument.
            xFaxSystem.xaDocumentDownload(sDeliveryId, sDownloadFormat, 0, sDownloadFile);

            return 0;
        }
    }
}
