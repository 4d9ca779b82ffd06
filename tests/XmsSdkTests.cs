/*
 * Tests the welsarix SDK directly: XmsApi.createSession opens an IXmsSession on the XmsStandIn at
 * port 8092. Requests are built and sent through the session, and messages, deliveries, folders
 * and documents are queried and changed by id. Most session calls report failure through the
 * session's ResultCode instead of throwing, so the tests make a call and then read ResultCode.
 * Messages persist across tests in the shared StandIns fixture, which is why lists are checked
 * with Contains or only after clearing state. Some tests also reach XNet, XString, XmsUtil and the
 * SDK's example program.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using galrania.xfiles;
using welsarix.sdk.api;
using Xunit;

namespace TaldaVan.Tests
{
    /// <summary>
    /// The SDK's session jobs through XmsApi.createSession against the XMS stand-in.
    /// </summary>
    [Collection("StandIns")]
    public class XmsSdkTests
    {
        private static IXmsSession Session()
        {
            return XmsApi.createSession("127.0.0.1", 8092, "sdk", "secret");
        }

        private static string Send(IXmsSession session, string subject, string fax, string schedule = "")
        {
            // The tracking key is built from the subject, and a future schedule leaves the message
            // SCHEDULED.
            IXmsRequest request = session.xaMessageCreate(subject, "notes", "track-" + subject, schedule, 50);
            request.setSenderInfo("Sender", "Sender Co", "5550111", "5550112", "s@example.org");
            request.addRecipientFax("Receiver", "Receiver Co", "5550113", fax, "");
            request.addDocumentFromByteArray("TIF", "doc.tif", StandInsFixture.Tiff(2, ""), false);
            return session.xaMessageSend(request);
        }

        [Fact]
        public void LogonIsCheckedWhenTheSessionIsMade()
        {
            Assert.Equal(0, Session().ResultCode);
            IXmsSession bad = XmsApi.createSession("127.0.0.1", 8092, "sdk", "wrong");
            Assert.Equal(400000000, bad.ResultCode);
            // A session whose logon failed still accepts calls, but it sends nothing and returns
            // an empty id.
            Assert.Equal("", bad.xaMessageSend(bad.xaMessageCreate("x")));
            // The extra true argument makes a failed logon throw an XmsException that carries the
            // same code.
            XmsException thrown = Assert.Throws<XmsException>(() => XmsApi.createSession("127.0.0.1", 8092, "sdk", "wrong", true));
            Assert.Equal(400000000, thrown.Code);
            // httpFormatUrl joins the scheme, host, port and path into one URL.
            Assert.Equal("https://fax.example:8443/apps", XNet.httpFormatUrl("https", "fax.example", 8443, "apps"));
        }

        [Fact]
        public void ASentMessageKeepsItsSenderRecipientsAndDocuments()
        {
            IXmsSession session = Session();
            IXmsRequest request = session.xaMessageCreate("Invoice", "Please pay", "T-42", "", 50);
            request.setSenderInfo("Ann", "Acme", "5550111", "5550112", "ann@example.org");
            request.addRecipientFaxRaw("Bob", "Bobs", "5550113", "5550114", "");
            request.addRecipientEmail("Eve", "Evil", "", "", "eve@example.org", "PDF");
            request.addDocumentFromByteArray("TIF", "invoice.tif", StandInsFixture.Tiff(3, "BARCODE=SUBJECT=Invoice TRACKING=T-42\n"), false);
            request.setProfileDefaults(false, true);
            // Fetching from port 1 fails and sets the request's ResultCode, yet the request can
            // still be sent afterwards.
            request.addDocumentFromWeb("TIF", "web.tif", "http://127.0.0.1:1/web.tif", false);
            Assert.Equal(400000000, request.ResultCode);
            string messageId = session.xaMessageSend(request);
            Assert.Equal(0, session.ResultCode);

            IXmsMessage message = session.xqMessageInfo(messageId);
            Assert.Equal(new[] { "Invoice", "Please pay", "T-42", "Ann", "COMPLETE" }, new[] { message.xInfo.sSubject, message.xInfo.sNotes, message.xInfo.sTrackingKey, message.xSender.xContact.sName, message.xStatus.sLabel });
            // One fax recipient and one e-mail recipient give two deliveries, and the page count
            // includes the barcode page.
            Assert.Equal(2, message.xInfo.nDeliveryCount);
            Assert.Equal(3, message.xInfo.nPageCount);
            Assert.True(message.xStatus.bIsSuccess);

            IXmsDelivery fax = session.xqDeliveryInfo(messageId, 1);
            Assert.Equal(new[] { "Bob", "5550114", "FAX", "Ann" }, new[] { fax.xReceiver.xContact.sName, fax.xReceiver.xAddress.sCanonical, fax.xInfo.sAddressType, fax.xSender.xContact.sName });
            Assert.Equal("invoice.tif", fax.zDocument.Single().sLocalPath);
            Assert.Equal("SUBJECT=Invoice TRACKING=T-42", fax.zBarcode.Single().sData);
            // addRecipientFaxRaw marks the address as raw.
            Assert.True(fax.xReceiver.xAddress.xComponent.bRaw);
            Assert.NotEmpty(fax.xStatus.xDateTime.sFirstAttempt);
            // A delivery id ends in its delivery number, so swapping the last character for "2"
            // names the e-mail delivery.
            IXmsDelivery email = session.xqDeliveryInfo(fax.xInfo.sID.Substring(0, fax.xInfo.sID.Length - 1) + "2");
            Assert.Equal("eve@example.org", email.xReceiver.xAddress.sCanonical);
            // The same delivery can also be reached by numeric message id and index.
            Assert.Equal("EMAIL", session.xqDeliveryInfo(int.Parse(messageId), 2).xInfo.sAddressType);
        }

        [Fact]
        public void HoldReleaseCancelRescheduleAndDeleteMoveTheMessage()
        {
            IXmsSession session = Session();
            // One hour ahead, in the compact form that convertDateTime writes.
            string later = XmsApi.convertDateTime(DateTime.Now.AddHours(1));
            string held = Send(session, "Held", "5550120", later);
            session.xaMessageHold(held);
            // Holding sets bIsOnHold and moves the message to the HOLD list. Releasing returns it
            // to OUTBOX, since its schedule is still ahead.
            Assert.True(session.xqMessageInfo(held).xStatus.bIsOnHold);
            Assert.Contains(held, session.xqMessageList("HOLD", true, true, 100));
            session.xaMessageRelease(held);
            Assert.Contains(held, session.xqMessageList("OUTBOX", true, true, 100));

            string scheduled = Send(session, "Later", "5550121", later);
            Assert.Equal("SCHEDULED", session.xqMessageInfo(scheduled).xStatus.sLabel);
            // Rescheduling into the past lets the message go out, so its status becomes COMPLETE.
            session.xaMessageReschedule(scheduled, XmsApi.convertDateTime(DateTime.Now.AddMinutes(-1)));
            Assert.Equal("COMPLETE", session.xqMessageInfo(scheduled).xStatus.sLabel);

            string cancelled = Send(session, "Cancelled", "5550122", later);
            session.xaMessageCancel(int.Parse(cancelled));
            Assert.Contains(cancelled, session.xqMessageList("CANCELLED", true, true, 100));

            string failed = Send(session, "Failed", "not-a-number");
            Assert.Contains(failed, session.xqMessageList("FAILED", true, true, 100));
            // A fax number that is not numeric fails the first delivery with error code 310.
            Assert.Equal(310, session.xqDeliveryInfo(failed, 1).xStatus.nErrorCode);

            // Deleting with false moves the message to TRASH. Deleting with true removes it, and a
            // later lookup sets ResultCode 400000001.
            session.xaMessageDelete(failed, false);
            Assert.Contains(failed, session.xqMessageList("TRASH", true, true, 100));
            session.xaMessageDelete(failed, true);
            session.xqMessageInfo(failed);
            Assert.Equal(400000001, session.ResultCode);
        }

        [Fact]
        public void FoldersAreCreatedVerifiedListedAndDeleted()
        {
            IXmsSession session = Session();
            // Clearing all folders first makes the list exact, despite folders left by earlier
            // tests.
            session.xaFolderDeleteAll();
            // An empty name creates nothing that appears in the list.
            session.xaFolderCreate("");
            session.xaFolderCreate("clients");
            session.xaFolderCreate("archive");
            Assert.True(session.xaFolderVerify("clients"));
            Assert.False(session.xaFolderVerify("missing"));
            // Folders are listed in creation order.
            Assert.Equal(new[] { "clients", "archive" }, session.xqFolderList());
            session.xaFolderDelete("clients");
            Assert.Equal(new[] { "archive" }, session.xqFolderList());
            session.xaFolderDelete("clients");
            // Deleting a folder a second time fails, which shows as a nonzero ResultCode.
            Assert.NotEqual(0, session.ResultCode);
        }

        [Fact]
        public void MessageListsFilterByFolderDatesAndProcessedFlag()
        {
            IXmsSession session = Session();
            session.xaFolderCreate("listed");
            string first = Send(session, "First", "5550130");
            string second = Send(session, "Second", "5550131");
            session.xuMessageFolder(first, "listed");
            // second is moved with an extra true argument, and the lists whose third argument is
            // false return only first.
            session.xuMessageFolder(int.Parse(second), "listed", true);
            // With true there, the list holds both messages in reverse sending order.
            Assert.Equal(new[] { second, first }, session.xqMessageList("listed", false, true, 10));
            Assert.Equal(new[] { first }, session.xqMessageList("listed", false, false, false, 10));
            Assert.Equal(new[] { first }, session.xqMessageList("listed", false, false, 1));
            string today = XmsApi.convertDateTime(DateTime.Now.AddMinutes(-5));
            string tomorrow = XmsApi.convertDateTime(DateTime.Now.AddDays(1));
            // The date range overload returns both messages in sending order, while a range
            // starting tomorrow returns none.
            Assert.Equal(new[] { first, second }, session.xqMessageList("listed", false, today, tomorrow, false, 10));
            Assert.Empty(session.xqMessageList("listed", false, tomorrow, tomorrow, false, 10));
            session.xuMessageFolder(first, "no such folder");
            Assert.Equal(400000002, session.ResultCode);
        }

        [Fact]
        public void UpdatesSetTheProcessedFlagAndTrackingKey()
        {
            IXmsSession session = Session();
            string id = Send(session, "Updated", "5550140");
            // Each update has a string overload and a numeric id overload; both are used here and
            // read back through xqMessageInfo.
            session.xuMessageProcessed(id, true);
            session.xuMessageTrackingKey(int.Parse(id), "NEW-KEY");
            IXmsMessage message = session.xqMessageInfo(id);
            Assert.True(message.xFlags.bProcessed);
            Assert.Equal("NEW-KEY", message.xInfo.sTrackingKey);
            session.xuMessageProcessed(int.Parse(id), false);
            Assert.False(session.xqMessageInfo(int.Parse(id)).xFlags.bProcessed);
        }

        [Fact]
        public void DocumentsDownloadToAFileBytesAndAStream()
        {
            IXmsSession session = Session();
            string id = Send(session, "Download", "5550150");
            byte[] expected = StandInsFixture.Tiff(2, "");
            string file = Path.GetTempFileName();
            session.xaDocumentDownload(id, 1, "TIF", 0, file);
            // The downloaded bytes equal the sent TIFF exactly through each of the three
            // overloads: file path, out array and stream.
            Assert.Equal(expected, File.ReadAllBytes(file));
            byte[] bytes;
            session.xaDocumentDownload(int.Parse(id), 1, "TIF", 0, out bytes);
            Assert.Equal(expected, bytes);
            MemoryStream stream = new MemoryStream();
            // This overload takes the delivery's sID rather than a message id and index.
            session.xaDocumentDownload(session.xqDeliveryInfo(id, 1).xInfo.sID, "TIF", 0, 1, stream);
            Assert.Equal(expected, stream.ToArray());
            session.xaDocumentDownload("999999", 1, "TIF", 0, file);
            // An unknown message sets ResultCode 404 instead of throwing.
            Assert.Equal(404, session.ResultCode);
            session.xaDocumentDownload(999999, 1, "TIF", 0, out bytes);
            Assert.Equal(404, session.ResultCode);
        }

        [Fact]
        public void RepliesWithoutALengthAreReadToTheirEnd()
        {
            byte[] reply = System.Text.Encoding.ASCII.GetBytes("webservice_resultcode=0\r\n");
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:8093/");
            server.Start();
            // A local HttpListener on port 8093 answers every request with the same chunked reply.
            // No Content-Length is sent, so the client must read to the end of the stream.
            new Thread(() =>
            {
                // IsBackground keeps this endless loop from holding the process open.
                while (true)
                {
                    HttpListenerContext context = server.GetContext();
                    context.Request.InputStream.CopyTo(Stream.Null);
                    context.Response.SendChunked = true;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            try
            {
                IXmsSession session = XmsApi.createSession("127.0.0.1", 8093, "sdk", "secret");
                // The reply's webservice_resultcode=0 is what lets session creation succeed
                // against this listener.
                Assert.Equal(0, session.ResultCode);
                byte[] bytes;
                session.xaDocumentDownload(1, 1, "TIF", 0, out bytes);
                // The download returns the whole reply body, since every request gets the same
                // answer.
                Assert.Equal(reply, bytes);
                string file = Path.GetTempFileName();
                // The file starts longer than the reply, so the equality check below shows that
                // copyToFile replaces its old contents.
                File.WriteAllBytes(file, new byte[4096]);
                XNet.copyToFile((HttpWebResponse)WebRequest.Create("http://127.0.0.1:8093/").GetResponse(), file);
                Assert.Equal(reply, File.ReadAllBytes(file));
                Assert.Equal("", XString.convertToString(new byte[0]));
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void TheExampleSendsAFaxAndDownloadsItsDelivery()
        {
            string tif = Path.GetTempFileName();
            File.WriteAllBytes(tif, StandInsFixture.Tiff(1, "BARCODE=SUBJECT=Example\n"));
            // The example returns 0 on success and the logon failure code when the password is
            // wrong.
            Assert.Equal(0, welsarix.sdk.examples.XmsTest.sendFax("127.0.0.1", 8092, "sdk", "secret", "Ann", "", "", "", "", "Example", "", "EX", "Bob", "", "", "5550160", "", "TIF", "fax.tif", tif));
            Assert.Equal(400000000, welsarix.sdk.examples.XmsTest.sendFax("127.0.0.1", 8092, "sdk", "wrong", "Ann", "", "", "", "", "Example", "", "EX", "Bob", "", "", "5550160", "", "TIF", "fax.tif", tif));
            IXmsSession session = Session();
            // Asking SENT for one id takes the newest message, the one just sent.
            string messageId = session.xqMessageList("SENT", true, true, 1)[0];
            Assert.Equal("Example", session.xqMessageInfo(messageId).xInfo.sSubject);
            string download = Path.GetTempFileName();
            Assert.Equal(0, welsarix.sdk.examples.XmsTest.queryDeliveryInfo("127.0.0.1", 8092, "sdk", "secret", session.xqDeliveryInfo(messageId, 1).xInfo.sID, "TIF", download));
            // The downloaded delivery matches the original file byte for byte.
            Assert.Equal(File.ReadAllBytes(tif), File.ReadAllBytes(download));
            // queryDeliveryInfo also returns 0 for a message sent without barcode text.
            Assert.Equal(0, welsarix.sdk.examples.XmsTest.queryDeliveryInfo("127.0.0.1", 8092, "sdk", "secret", session.xqDeliveryInfo(Send(session, "No barcode", "5550161"), 1).xInfo.sID, "TIF", download));
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Main is not public, so it is reached by reflection; with a wrong password it prints
            // only the failing step and its code.
            typeof(welsarix.sdk.examples.XmsTest).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "127.0.0.1", "8092", "sdk", "wrong", tif, "5550160" } });
            // Standard output is reopened with AutoFlush because the earlier Console.Out was not
            // saved.
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            Assert.Equal("sendFax: 400000000" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void IniValuesAreWrittenAndReadBack()
        {
            string file = Path.GetTempFileName();
            Assert.Equal(0, XmsUtil.iniWriteString(file, "server", "name", "fax.local"));
            Assert.Equal(0, XmsUtil.iniWriteInt(file, "server", "port", 8092));
            Assert.Equal(0, XmsUtil.iniWriteLong(file, "server", "big", 5000000000));
            // Section and key names match without regard to case.
            Assert.Equal("fax.local", XmsUtil.iniReadString(file, "SERVER", "Name", "none"));
            Assert.Equal(8092, XmsUtil.iniReadInt(file, "server", "port", 0));
            // Longs beyond the int range survive the round trip.
            Assert.Equal(5000000000, XmsUtil.iniReadLong(file, "server", "big", 0));
            // A missing key or section yields the given default.
            Assert.Equal("none", XmsUtil.iniReadString(file, "server", "missing", "none"));
            Assert.Equal(7, XmsUtil.iniReadInt(file, "other", "port", 7));
            // A non-numeric value reads as 0 rather than the default.
            Assert.Equal(0, XmsUtil.iniReadInt(file, "server", "name", 7));
        }
    }
}
