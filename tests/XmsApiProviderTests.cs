/*
 * Drives XmsApiProvider against the XmsStandIn on port 8092 through a fixed sequence: open a
 * session, create a message, add recipients, documents or a cover page, then send or save it and
 * read it back by id. Provider() and Send() wrap the session and message steps. The class shares
 * the StandIns fixture, so the server keeps messages from every test. Because of that, assertions
 * check that ids are contained in lists rather than that lists are equal, except where a search
 * text or an id list narrows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using Xunit;

namespace TaldaVan.Tests
{
    /// <summary>
    /// XmsApiProvider's jobs through ProviderFactory against the XMS stand-in, as user "other"
    /// (whose own fax number is 5550199).
    /// </summary>
    [Collection("StandIns")]
    public class XmsApiProviderTests
    {
        private static IXmsApiProvider Provider()
        {
            IXmsApiProvider provider = (IXmsApiProvider)ProviderFactory.GetProvider<XmsApiProvider>();
            string info;
            // Result code 0 means success, and each test takes a new provider with its own
            // session.
            Assert.Equal(0, provider.CreateSession("127.0.0.1", 8092, "other", "pass", out info));
            return provider;
        }

        private static string Send(IXmsApiProvider provider, string subject, string fax, byte[] document = null, string reference = "REF")
        {
            // The reference defaults to "REF", while passing "" leaves it empty so that a barcode
            // page can fill it.
            provider.CreateMessage(subject, "notes", reference);
            provider.AddRecipient("Bob", "Bobs", "5550000", fax, "");
            provider.AddDocument("TIF", "page.tif", document ?? StandInsFixture.Tiff(2, ""), false);
            return provider.SendMessage();
        }

        [Fact]
        public void SessionsAreCheckedAndCallsNeedASessionAndAMessage()
        {
            IXmsApiProvider provider = (IXmsApiProvider)ProviderFactory.GetProvider<XmsApiProvider>();
            // Before CreateSession, any call that needs the session throws ApplicationException,
            // and Assert.Throws requires exactly that type.
            Assert.Throws<ApplicationException>(() => provider.CreateMessage("s", "n", "t"));
            Assert.Throws<ApplicationException>(() => provider.GetDraftMessages(10));
            string info;
            // A wrong password does not throw: it returns a nonzero code and puts the server's
            // text in info.
            Assert.Equal(400000000, provider.CreateSession("127.0.0.1", 8092, "other", "wrong", out info));
            Assert.Equal("logon failed", info);
            provider = Provider();
            // With a session but no message, these calls still throw.
            Assert.Throws<ApplicationException>(() => provider.AddRecipient("a", "b", "c", "d", "e"));
            Assert.Throws<ApplicationException>(() => provider.SendMessage());
            Assert.Throws<ApplicationException>(() => provider.GetDocument(""));
            Assert.StartsWith("Build: 2004051501", provider.GetAPIBuildNumber());
        }

        [Fact]
        public void ASentMessageIsReadBackWithItsRecipients()
        {
            IXmsApiProvider provider = Provider();
            provider.CreateMessage("Sent one", "Some notes", "R-1");
            provider.AddRecipient("Bob", "Bobs", "5550000", "5551111", "");
            provider.AddRecipient("Eve", "Eves", "", "5552222", "");
            provider.AddCoverPage("Plain");
            provider.AddDocument("TIF", "page.tif", StandInsFixture.Tiff(2, ""), false);
            FaxMessage message = provider.GetMessage(provider.SendMessage());
            // The message-level Recipient and RecipientFax carry the first recipient, while
            // Recipients lists all of them in order.
            Assert.Equal(new[] { "Sent one", "Some notes", "R-1", "COMPLETE", "Bob", "5551111" }, new[] { message.Subject, message.Notes, message.Reference, message.Status, message.Recipient, message.RecipientFax });
            Assert.Equal(new[] { "Bob", "Eve" }, message.Recipients.Select(r => r.ContactName));
            Assert.Equal("fax", message.Recipients[1].FaxDeliveryType);
            // The cover page counts as a page: one plus the two TIFF pages.
            Assert.Equal(3, message.NumberPages);
            Assert.True(message.IsComplete && message.IsSuccess);
            Assert.True(message.DateSentDate > DateTime.Now.AddMinutes(-5));
            // An unknown id gives a FaxMessage whose Sender is "ERROR" instead of an exception.
            Assert.Equal("ERROR", provider.GetMessage("999999").Sender);
        }

        [Fact]
        public void ASavedMessageIsADraftUntilItIsReleasedToItsSchedule()
        {
            IXmsApiProvider provider = Provider();
            provider.CreateHoldMessage("Draft one", "notes", "D-1");
            provider.AddRecipient("Bob", "Bobs", "", "5551111", "");
            provider.AddDocument("TIF", "page.tif", StandInsFixture.Tiff(1, ""), false);
            string messageId = provider.SaveMessage();
            Assert.Contains(messageId, provider.GetDraftMessages(100).Select(m => m.MessageId));
            // Search text matches the subject without regard to case.
            Assert.Equal(new[] { messageId }, provider.SearchDraftMessages(100, "draft ONE").Select(m => m.MessageId));
            Assert.Empty(provider.SearchDraftMessages(100, "nothing like it"));
            // SendSavedMessage moves the draft out of the draft list and into the outbox.
            Assert.Equal("ok", provider.SendSavedMessage(messageId));
            Assert.DoesNotContain(messageId, provider.GetDraftMessages(100).Select(m => m.MessageId));
            Assert.Contains(messageId, provider.GetOutboxMessages(100).Select(m => m.MessageId));
        }

        [Fact]
        public void FolderListsAndSearchesFindTheirMessages()
        {
            IXmsApiProvider provider = Provider();
            DateTime from = DateTime.Now.AddDays(-1), to = DateTime.Now.AddDays(1);
            // Each of these lands in a different folder: a valid number is sent, "12-34" fails,
            // and the session user's own number 5550199 comes back to its inbox.
            string sent = Send(provider, "Listed sent", "5551111");
            string failed = Send(provider, "Listed failed", "12-34");
            string toSelf = Send(provider, "Listed inbox", "5550199");
            provider.CreateHoldMessage("Listed outbox", "notes", "O-1");
            provider.AddRecipient("Bob", "Bobs", "", "5551111", "");
            provider.AddDocument("TIF", "page.tif", StandInsFixture.Tiff(1, ""), false);
            // This one was made with CreateHoldMessage, so it stays in the outbox even though
            // SendMessage is used.
            string outbox = provider.SendMessage();

            Assert.Contains(sent, provider.GetSentMessages(100, from, to).Select(m => m.MessageId));
            // GetSentMessages leaves out the failed message, which GetFailedMessages lists
            // instead.
            Assert.DoesNotContain(failed, provider.GetSentMessages(100, from, to).Select(m => m.MessageId));
            Assert.Contains(failed, provider.GetFailedMessages(100, from, to).Select(m => m.MessageId));
            Assert.Contains(outbox, provider.GetOutboxMessages(100).Select(m => m.MessageId));
            Assert.Equal(new[] { sent }, provider.SearchSentMessages(100, from, to, "listed SENT").Select(m => m.MessageId));

            string[] inbox = provider.GetInboxMessageList(100);
            Assert.NotEmpty(inbox);
            Assert.Contains("Listed inbox", provider.GetInboxMessages(100).Select(m => m.Subject));
            Assert.Contains("Listed inbox", provider.GetInboxMessages(100, from, to).Select(m => m.Subject));
            // A window that starts and ends at the same future time holds no messages.
            Assert.Empty(provider.GetInboxMessages(100, to, to));
            Assert.Equal(new[] { "Listed inbox" }, provider.SearchInboxMessages(100, from, to, "listed INBOX").Select(m => m.Subject));
        }

        [Fact]
        public void ManyMessagesAreReadSortedOrAPageAtATime()
        {
            IXmsApiProvider provider = Provider();
            string c = Send(provider, "c page", "5551111"), a = Send(provider, "a page", "5551111"), b = Send(provider, "B page", "5551111");
            // Without paging, the messages come back sorted by subject with case ignored: "a
            // page", "B page", "c page".
            Assert.Equal(new[] { a, b, c }, provider.GetMessages(new[] { c, a, b }).Select(m => m.MessageId));
            // With a page number and a page size, the input order is kept: page 2 of size 2 holds
            // only the third id, and page 1 holds the first two.
            Assert.Equal(new[] { b }, provider.GetMessages(new[] { c, a, b }, 2, 2).Select(m => m.MessageId));
            Assert.Equal(new[] { c, a }, provider.GetMessages(new[] { c, a, b }, 1, 2).Select(m => m.MessageId));
        }

        [Fact]
        public void DocumentsAreDownloadedAndMessagesDeleted()
        {
            IXmsApiProvider provider = Provider();
            byte[] document = StandInsFixture.Tiff(1, "doc");
            string first = Send(provider, "Deleted", "5551111", document);
            string second = Send(provider, "Deleted too", "5551111");
            string third = Send(provider, "Deleted three", "5551111");
            // The downloaded document is byte for byte what was sent, including the trailing text.
            Assert.Equal(document, provider.GetDocument(first));
            provider.DeleteMessage(first);
            // DeleteMessages removes every listed id, after which a read gives the "ERROR" sender
            // and an empty document.
            provider.DeleteMessages(new List<string> { second, third });
            Assert.Equal("ERROR", provider.GetMessage(second).Sender);
            Assert.Empty(provider.GetDocument(first));
        }

        [Fact]
        public void TheExampleListsBooksAndCoverSheetsAndSavesAFaxOnHold()
        {
            string tif = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(tif, StandInsFixture.Tiff(1, ""));
            IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon();
            // The address book is added for the "bob" user that the fixture inserted, so the
            // example has a book to list.
            faxCon.AddUserAddressBook(faxCon.Login("bob", "pw2"), "Bob's book");
            System.IO.StringWriter output = new System.IO.StringWriter();
            System.IO.TextWriter console = Console.Out;
            // Console output is captured to check the example's text, and the finally block
            // restores it even when an assertion fails.
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, TaldaVan.Services.Providers.Example.Program.Main(new[] { "bob", "pw2", "other", "pass", "5551111", tif }));
                // A wrong password makes the example return 1 and print "Login failed.".
                Assert.Equal(1, TaldaVan.Services.Providers.Example.Program.Main(new[] { "bob", "wrong", "other", "pass", "5551111", tif }));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Address book: Bob's book (Private)", output.ToString());
            Assert.Matches(@"Saved message \d+: Example from bob", output.ToString());
            Assert.Contains("Login failed.", output.ToString());
        }

        [Fact]
        public void ABarcodePageFillsAMissingSubjectAndReferenceAndIsNotCounted()
        {
            IXmsApiProvider provider = Provider();
            // With subject and reference empty, the barcode text on the extra page fills both. The
            // subject value runs up to " TRACKING=", so it keeps a trailing space.
            FaxMessage both = provider.GetMessage(Send(provider, "", "5551111", StandInsFixture.Tiff(3, "BARCODE=SUBJECT=Invoice TRACKING=T-9\n"), ""));
            Assert.Equal(new[] { "Invoice ", "T-9" }, new[] { both.Subject, both.Reference });
            Assert.True(both.HasBarcodePage);
            // The barcode page is left out of the count, so three TIFF pages give two.
            Assert.Equal(2, both.NumberPages);

            FaxMessage kept = provider.GetMessage(Send(provider, "Own subject", "5551111", StandInsFixture.Tiff(1, "BARCODE=TRACKING=T-8\n"), "Own ref"));
            // Values that were already given are kept over the barcode's values.
            Assert.Equal(new[] { "Own subject", "Own ref" }, new[] { kept.Subject, kept.Reference });
            Assert.Equal(1, kept.NumberPages);

            // With TRACKING before SUBJECT, the page is not taken as a barcode page and nothing is
            // filled.
            FaxMessage reversed = provider.GetMessage(Send(provider, "", "5551111", StandInsFixture.Tiff(2, "BARCODE=TRACKING=T-7 SUBJECT=Late\n"), ""));
            Assert.False(reversed.HasBarcodePage);
            Assert.Equal(new[] { "", "" }, new[] { reversed.Subject, reversed.Reference });
        }
    }
}
