/*
 * Runs each FaxCon operation as a theory twice, once per provider listed in Providers, so both
 * providers must give the same answers. Facts cover what only one side does. The tests expect
 * users ann (pw) and bob (pw2) to exist already, and some of them write rows straight into the
 * backing tables through StandInsFixture.Sql before reading them back through a provider. Rows
 * persist between tests, so names carry the provider flag to keep the two runs apart. Membership
 * in the "StandIns" xUnit collection stops these tests from running in parallel with others in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using Xunit;

namespace TaldaVan.Tests
{
    /// <summary>
    /// Every FaxCon job through both providers: over SOAP (GetFaxCon(true)) and in process (GetFaxCon()).
    /// </summary>
    [Collection("StandIns")]
    public class FaxConTests
    {
        /// <summary>
        /// True selects the SOAP provider and false the in-process one; MemberData passes each
        /// value as the theory's overSoap argument.
        /// </summary>
        public static IEnumerable<object[]> Providers()
        {
            yield return new object[] { true };
            yield return new object[] { false };
        }

        private static IWebServiceProvider FaxCon(bool overSoap)
        {
            return (IWebServiceProvider)(overSoap ? ProviderFactory.GetFaxCon(true) : ProviderFactory.GetFaxCon());
        }

        /// <summary>
        /// Ann's id always comes from the in-process provider, so the expected id does not depend
        /// on the provider under test; every read makes a new Login call.
        /// </summary>
        private static long AnnId
        {
            get { return FaxCon(false).Login("ann", "pw"); }
        }

        [Theory, MemberData(nameof(Providers))]
        public void LoginGivesTheUserOrNothing(bool overSoap)
        {
            // LoginUser is expected to give null for a wrong password, while Login gives 0 for an
            // unknown user; userId is the Login id as text.
            UserData user = FaxCon(overSoap).LoginUser("ann", "pw");
            Assert.Equal("ann", user.logonName);
            Assert.Equal(AnnId.ToString(), user.userId);
            Assert.Null(FaxCon(overSoap).LoginUser("ann", "wrong"));
            Assert.Equal(0, FaxCon(overSoap).Login("nobody", "pw"));
        }

        [Theory, MemberData(nameof(Providers))]
        public void UserInformationNamesTheUser(bool overSoap)
        {
            string first, last, display, company;
            Assert.True(FaxCon(overSoap).GetUserInformation(AnnId, out first, out last, out display, out company));
            Assert.Equal(new[] { "Ann", "Lee", "Ann Lee", "Acme" }, new[] { first, last, display, company });
        }

        [Theory, MemberData(nameof(Providers))]
        public void AddressBooksListTheUsersOwnThenTheShared(bool overSoap)
        {
            IWebServiceProvider faxCon = FaxCon(overSoap);
            // The name ends in "True" or "False", so the book created in one run cannot satisfy
            // the Single lookup of the other.
            string name = "Book " + overSoap;
            long bookId = faxCon.AddUserAddressBook(AnnId, name);
            FaxAddressBook book = faxCon.GetAddressBooks("ann", "pw").Single(b => b.AddressBookName == name);
            Assert.Equal(bookId, book.AddressBookId);
            // A book the user adds is expected to be of type "Private" and to be missing from
            // bob's list.
            Assert.Equal("Private", book.AddressBookType);
            Assert.DoesNotContain(faxCon.GetAddressBooks("bob", "pw2"), b => b.AddressBookName == name);
            // A 51-character name is expected to be refused with an ApplicationException rather
            // than a false or zero result.
            Assert.Throws<ApplicationException>(() => faxCon.AddUserAddressBook(AnnId, new string('x', 51)));
        }

        [Theory, MemberData(nameof(Providers))]
        public void ContactsAreAddedListedEditedAndDeleted(bool overSoap)
        {
            IWebServiceProvider faxCon = FaxCon(overSoap);
            string tag = "C" + overSoap;
            long bookId = faxCon.AddUserAddressBook(AnnId, tag);
            // The short overload takes a single address: digits are expected to end up as
            // FaxNumber and a string containing '@' as EmailAddress, as checked below.
            Assert.True(faxCon.AddContactToAddressBook("ann", "pw", AnnId, bookId, tag + " Fax", "Co", "5551234"));
            Assert.True(faxCon.AddContactToAddressBook("ann", "pw", AnnId, bookId, tag + " Mail", "Co", "mail@example.org"));
            // In the long overload the last three values are fax, email and work phone. Book id -1
            // leaves the contact in no book, which is why GetUnassignedContacts lists it.
            Assert.True(faxCon.AddContactToAddressBook("ann", "pw", 0, -1, tag + " Loose", "Co", "", "", "5550000"));
            // A wrong password is expected to give false, not an exception.
            Assert.False(faxCon.AddContactToAddressBook("ann", "wrong", AnnId, bookId, tag + " Bad", "Co", "1"));

            IList<FaxContact> inBook = faxCon.GetAddressBookContacts("ann", "pw", bookId);
            Assert.Equal(new[] { tag + " Fax", tag + " Mail" }, inBook.Select(c => c.ContactName));
            Assert.Equal("5551234", inBook[0].FaxNumber);
            Assert.Equal("mail@example.org", inBook[1].EmailAddress);
            Assert.Contains(faxCon.GetUnassignedContacts("ann", "pw"), c => c.ContactName == tag + " Loose");
            // GetAllContacts covers the two contacts in the book and the loose one: 3 in all for
            // this tag.
            Assert.Equal(3, faxCon.GetAllContacts("ann", "pw").Count(c => c.ContactName.StartsWith(tag + " ")));
            Assert.DoesNotContain(faxCon.GetAllContacts("bob", "pw2"), c => c.ContactName.StartsWith(tag + " "));

            Assert.True(faxCon.EditContact("ann", "pw", inBook[0].ContactId, tag + " Fax2", "Co2", "5559999"));
            // Bob editing ann's contact is expected to fail, so ownership is checked and not just
            // the credentials.
            Assert.False(faxCon.EditContact("bob", "pw2", inBook[0].ContactId, tag + " Stolen", "Co2", "1"));
            FaxContact edited = faxCon.GetAddressBookContacts("ann", "pw", bookId)[0];
            Assert.Equal(new[] { tag + " Fax2", "Co2", "5559999" }, new[] { edited.ContactName, edited.CompanyName, edited.FaxNumber });

            Assert.True(faxCon.DeleteContact("ann", "pw", edited.ContactId));
            // Deleting the same id again gives false.
            Assert.False(faxCon.DeleteContact("ann", "pw", edited.ContactId));
            // One id here is live and one is already gone, so the call returns false. Yet the book
            // is expected to be empty afterwards, so the live contact is deleted anyway.
            Assert.False(faxCon.DeleteContacts("ann", "pw", new List<long> { inBook[1].ContactId, edited.ContactId }));
            Assert.Empty(faxCon.GetAddressBookContacts("ann", "pw", bookId));
        }

        /// <summary>
        /// Over SOAP both calls are expected to return null, so the extended data and the lookup by
        /// id are checked only in process.
        /// </summary>
        [Fact]
        public void OnlyTheInProcessProviderReadsExtendedDataAndSingleContacts()
        {
            Assert.True(FaxCon(false).AddContactToAddressBook("ann", "pw", AnnId, -1, "Extended", "Co", "5551", "x@example.org", "5552"));
            FaxContact contact = FaxCon(false).GetAllContactsExtendedData("ann", "pw").Single(c => c.ContactName == "Extended");
            Assert.Equal("5552", contact.WorkPhone);
            // LastUpdated is never passed in; the provider is expected to fill it.
            Assert.False(string.IsNullOrEmpty(contact.LastUpdated));
            Assert.Equal("x@example.org", FaxCon(false).GetContactByContactId(contact.ContactId).EmailAddress);
            Assert.True(FaxCon(false).EditContact("ann", "pw", contact.ContactId, "Extended", "Co", "1", "y@example.org", "2"));
            Assert.Equal("y@example.org", FaxCon(false).GetContactByContactId(contact.ContactId).EmailAddress);
            Assert.Null(FaxCon(false).GetContactByContactId(-5));

            Assert.Null(FaxCon(true).GetAllContactsExtendedData("ann", "pw"));
            Assert.Null(FaxCon(true).GetContactByContactId(contact.ContactId));
        }

        [Theory, MemberData(nameof(Providers))]
        public void SearchLooksInTheChosenArea(bool overSoap)
        {
            string tag = "S" + overSoap;
            // One shared row (OwnerId 0) and one row owned by ann, both named with the tag that
            // the search text then matches.
            StandInsFixture.Sql("INSERT INTO Contacts (OwnerId, Name, Company, Fax) VALUES (0, '" + tag + " Public', 'Shared Co', '1'), (" + AnnId + ", '" + tag + " Private', 'Own Co', '2')");
            Func<ContactSearchCriteria.SearchArea, string, IEnumerable<string>> search = (area, company) =>
                FaxCon(overSoap).SearchContacts("ann", "pw", new ContactSearchCriteria(tag, company, true, area)).Select(c => c.ContactName);
            // Private finds only ann's row and Public only the shared one. AllPlaces gives both,
            // private first. The company filter "shared" is expected to match 'Shared Co'
            // regardless of case and to leave out 'Own Co'.
            Assert.Equal(new[] { tag + " Private" }, search(ContactSearchCriteria.SearchArea.PrivateContacts, ""));
            Assert.Equal(new[] { tag + " Public" }, search(ContactSearchCriteria.SearchArea.PublicContacts, ""));
            Assert.Equal(new[] { tag + " Private", tag + " Public" }, search(ContactSearchCriteria.SearchArea.AllPlaces, ""));
            Assert.Equal(new[] { tag + " Public" }, search(ContactSearchCriteria.SearchArea.AllPlaces, "shared"));
        }

        [Theory, MemberData(nameof(Providers))]
        public void CoverSheetsAndTheDefaultOne(bool overSoap)
        {
            // The table is emptied first so the expected lists are exact; 'Ann''s' is the SQL
            // escape for the apostrophe.
            StandInsFixture.Sql("DELETE FROM CoverSheets; INSERT INTO CoverSheets (UserId, Name, IsDefault) VALUES (0, 'Plain', 1), (0, 'Urgent', 0), (" + AnnId + ", 'Ann''s', 1)");
            Assert.Equal(new[] { "Plain", "Urgent", "Ann's" }, FaxCon(overSoap).GetCoverSheets("ann", "pw"));
            // Ann's own default is expected to win over the shared one, while bob, who has none,
            // gets the shared default "Plain".
            Assert.Equal(new[] { "Ann's" }, FaxCon(overSoap).GetCoverSheetDefault("ann", "pw"));
            Assert.Equal(new[] { "Plain" }, FaxCon(overSoap).GetCoverSheetDefault("bob", "pw2"));
        }

        [Theory, MemberData(nameof(Providers))]
        public void StarredMessagesAndFavouriteContacts(bool overSoap)
        {
            IWebServiceProvider faxCon = FaxCon(overSoap);
            // Different prefixes per provider keep the starred ids and favourites of the two runs
            // apart.
            string tag = overSoap ? "s" : "d";
            Assert.True(faxCon.SetStarred("ann", "pw", tag + "1"));
            // Starring by user id and by credentials are expected to write the same list, read
            // back below through both overloads.
            Assert.True(faxCon.SetStarred(AnnId, tag + "2"));
            Assert.Contains(tag + "1", faxCon.GetStarredMessages(AnnId));
            Assert.True(faxCon.RemoveStarred("ann", "pw", tag + "1"));
            List<string> starred = faxCon.GetStarredMessages("ann", "pw").ToList();
            Assert.DoesNotContain(tag + "1", starred);
            Assert.Contains(tag + "2", starred);

            Assert.True(faxCon.SetContactFavorite("ann", "pw", tag + "contact"));
            Assert.Contains(tag + "contact", faxCon.GetFavoriteContacts("ann", "pw"));
            Assert.DoesNotContain(tag + "contact", faxCon.GetFavoriteContacts("bob", "pw2"));
            Assert.True(faxCon.RemoveContactFavorite("ann", "pw", tag + "contact"));
            Assert.DoesNotContain(tag + "contact", faxCon.GetFavoriteContacts("ann", "pw"));
        }

        [Theory, MemberData(nameof(Providers))]
        public void AnnotationsAreLoggedTiedToAMessageAndCleaned(bool overSoap)
        {
            IWebServiceProvider faxCon = FaxCon(overSoap);
            // Each call is expected to return a new log id even when every argument but one
            // matches.
            string kept = faxCon.AddAnnotationLog("ann", "pw", "sig", DateTime.Now, 1, AnnotationTypes.AudioSignature);
            string dropped = faxCon.AddAnnotationLog("ann", "pw", "sig", DateTime.Now, 2, AnnotationTypes.AudioSignature);
            Assert.NotEqual(kept, dropped);
            // Ties the kept log to message "old…" and returns 1; the next call then moves it to
            // "new…".
            Assert.Equal(1, faxCon.UpdateAnnotationLog("ann", "pw", "old" + overSoap, new[] { kept }));
            faxCon.UpdateAnnotationLogMessageId("ann", "pw", "old" + overSoap, "new" + overSoap);
            // Bob cannot clean ann's log (0 rows). Once ann has removed it, updating it finds
            // nothing, hence 0.
            Assert.Equal(0, faxCon.CleanAnnotationLog("bob", "pw2", new[] { dropped }));
            Assert.Equal(1, faxCon.CleanAnnotationLog("ann", "pw", new[] { dropped }));
            Assert.Equal(0, faxCon.UpdateAnnotationLog("ann", "pw", "x", new[] { dropped }));
        }

        [Theory, MemberData(nameof(Providers))]
        public void BadFaxInformationIsReadByDeliveryId(bool overSoap)
        {
            // INSERT OR REPLACE lets both theory runs write row 77 without a key clash; the
            // columns are in the order the next assertion reads them.
            StandInsFixture.Sql("INSERT OR REPLACE INTO DeliveryErrors VALUES (77, 7, '5551234', '2', '310', 'No answer')");
            BadFaxInfo info = FaxCon(overSoap).GetBadFaxInfo("77");
            Assert.Equal(new object[] { 77L, 7L, "5551234", "2", "310", "No answer" }, new object[] { info.DeliveryId, info.MessageId, info.ReceiverFax, info.ResultCode, info.ErrorCode, info.ErrorInfo });
            // A non-numeric delivery id is expected to give an empty BadFaxInfo with DeliveryId 0
            // rather than throw.
            Assert.Equal(0, FaxCon(overSoap).GetBadFaxInfo("seventy").DeliveryId);
        }

        [Theory, MemberData(nameof(Providers))]
        public void PrintDriverCustomizationIsReadForTheUser(bool overSoap)
        {
            // The row is keyed by ann's id, so user -1 is expected to get a non-custom result.
            StandInsFixture.Sql("INSERT OR REPLACE INTO PrintDriverCustom VALUES (" + AnnId + ", 'Acme', 'acme.example', 'acme', 'acme.png')");
            PrintDriverCustomForClient custom = FaxCon(overSoap).GetPrintDriverCustomForClient(AnnId);
            Assert.True(custom.PrintDriverIsCustom);
            Assert.Equal(new[] { "Acme", "acme.example", "acme", "acme.png" }, new[] { custom.ClientName, custom.CookieDomainURL, custom.CookieName, custom.ImageFilename });
            Assert.False(FaxCon(overSoap).GetPrintDriverCustomForClient(-1).PrintDriverIsCustom);
        }

        [Theory, MemberData(nameof(Providers))]
        public void FaxInformationIsUpdatedForANumericMessageId(bool overSoap)
        {
            Assert.True(FaxCon(overSoap).UpdateFaxInformation("ann", "pw", "1001", "Subject", "T-1", "Notes"));
            Assert.False(FaxCon(overSoap).UpdateFaxInformation("ann", "wrong", "1001", "Subject", "T-1", "Notes"));
            // A message id that is not numeric is expected to throw an ApplicationException,
            // unlike the wrong password, which gives false.
            Assert.Throws<ApplicationException>(() => FaxCon(overSoap).UpdateFaxInformation("ann", "pw", "M1001", "Subject", "T-1", "Notes"));
        }

        [Theory, MemberData(nameof(Providers))]
        public void SigningNamesTheUserAndHashesTheBytes(bool overSoap)
        {
            XmlElement first = FaxCon(overSoap).SignDocument(AnnId, new byte[] { 1, 2, 3 });
            XmlElement second = FaxCon(overSoap).SignDocument(AnnId, new byte[] { 1, 2, 4 });
            Assert.Equal("Ann", first.Attributes["FirstName"].Value);
            Assert.Equal("Lee", first.Attributes["LastName"].Value);
            Assert.True(Convert.ToDateTime(first.Attributes["Date"].Value) > DateTime.Now.AddMinutes(-1));
            // The Signature is expected to be 64 characters long and to change when one input byte
            // changes from 3 to 4.
            Assert.Equal(64, first.Attributes["Signature"].Value.Length);
            Assert.NotEqual(first.Attributes["Signature"].Value, second.Attributes["Signature"].Value);
        }

        [Fact]
        public void RecipientCookiesAreKeptPerUserAndSharedAsCompanyDefaults()
        {
            // This is a fact, not a theory, because this provider comes from GetProvider and has
            // no SOAP variant here.
            ICustomerCustomizationProvider customer = (ICustomerCustomizationProvider)ProviderFactory.GetProvider<CustomerCustomizationProvider>();
            // Cookies are created by user name alone; reading them back needs credentials, and a
            // wrong password gives an empty list.
            customer.CreateCustomerRecipientCookie("ann", "Acme", "Dr Who", "5550001");
            customer.CreateCustomerRecipientCookie("bob", "Acme", "Dr No", "5550002");
            Assert.Equal(new[] { "Dr Who" }, customer.GetCustomerRecipientCookies("ann", "pw").Select(c => c.ContactName));
            Assert.Empty(customer.GetCustomerRecipientCookies("ann", "wrong"));
            // The defaults pool the cookies of all users of company Acme, in creation order, so
            // ann also sees bob's number.
            Assert.Equal(new[] { "5550001", "5550002" }, customer.GetCustomerDefaultRecipients("ann", "pw").Select(c => c.FaxNumber));
            // Expiring removes only ann's cookies; bob keeps his single one.
            customer.ExpireCustomerRecipientCookies("ann", "pw");
            Assert.Empty(customer.GetCustomerRecipientCookies("ann", "pw"));
            Assert.Single(customer.GetCustomerRecipientCookies("bob", "pw2"));
        }
    }
}
