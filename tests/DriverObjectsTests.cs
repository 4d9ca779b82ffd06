/*
 * Tests the driver-side business objects against real files on disk. XmlHelper saves user
 * settings, reads them back and merges in a local install value. DriverCustomization mixes
 * customer settings with its own flags in one customization file.
 * PrintDriverLocalRecipientCollection picks one line of a cookie file by domain and name, and
 * QSetup's update check is run once. The file names come from static members of those classes, so
 * each test writes, reads and deletes them in a fixed order.
 */
using System;
using System.IO;
using System.Linq;
using TaldaVan.BusinessObjects;
using Xunit;

namespace TaldaVan.Tests
{
    /// <summary>
    /// The driver's files: user.xml and local.xml, the customization file and the recipient cookie
    /// file (their fixed Windows paths are plain file names in the working folder here).
    /// </summary>
    public class DriverObjectsTests
    {
        [Fact]
        public void UserXmlIsSavedAndReadBackAndLocalXmlAddsTheInstallValue()
        {
            // GetTempFileName creates both files empty; deleting userXml makes the first read meet
            // a missing file, which is expected to give an empty Username rather than throw.
            string userXml = Path.GetTempFileName(), localXml = Path.GetTempFileName();
            File.Delete(userXml);
            Assert.Equal("", XmlHelper.ReadUserXmlFile(userXml).Username);
            XmlHelper.SaveUserXmlFile(userXml, new UserSettings { Username = "ann", Password = "pw", FullName = "Ann Lee", Server = "fax.local" });
            File.WriteAllText(localXml, "<local><LocalInstallValue>Ixvoro</LocalInstallValue></local>");
            // The settings read back from user.xml go into ReadLocalInstallXmlFile, which is
            // expected to return them with LocalInstallValue taken from local.xml, so all five
            // values arrive in one object.
            UserSettings settings = XmlHelper.ReadLocalInstallXmlFile(XmlHelper.ReadUserXmlFile(userXml), localXml);
            Assert.Equal(new[] { "ann", "pw", "Ann Lee", "fax.local", "Ixvoro" }, new[] { settings.Username, settings.Password, settings.FullName, settings.Server, settings.LocalInstallValue });
        }

        [Fact]
        public void TheCustomizationFileTakesTheCustomersSettingsUntilSignOutAndKeepsItsOwn()
        {
            File.WriteAllText(DriverCustomization.LocalInstallFile, "<local><LocalInstallValue>Ixvoro</LocalInstallValue></local>");
            Assert.Equal("Ixvoro", DriverCustomization.GetLocalInstallValue());
            // With the file gone, GetLocalInstallValue is expected to give an empty string, not an
            // exception.
            File.Delete(DriverCustomization.LocalInstallFile);
            Assert.Equal("", DriverCustomization.GetLocalInstallValue());

            DriverCustomization.RemoveDriverCustomization();
            File.WriteAllText(DriverCustomization.CustomizationFile, "<DriverCustomization><ForceLogin>true</ForceLogin></DriverCustomization>");
            Assert.True(DriverCustomization.Get().ForceLogin);
            // Save is expected to switch on ChangeLogo and DefaultRecipientsFromIECookie from the
            // customer values while keeping the ForceLogin already in the file, and to write the
            // image name as its own element.
            DriverCustomization.Save(new PrintDriverCustomForClient { PrintDriverIsCustom = true, ImageFilename = "acme", CookieDomainURL = "http://acme.example/", CookieName = "fax" });
            Assert.True(DriverCustomization.Get().ChangeLogo && DriverCustomization.Get().DefaultRecipientsFromIECookie && DriverCustomization.Get().ForceLogin);
            Assert.Contains("<ImageFilename>acme</ImageFilename>", File.ReadAllText(DriverCustomization.CustomizationFile));
            // Removing the customization is expected to clear only the two customer flags;
            // ForceLogin, the file's own setting, survives.
            DriverCustomization.RemoveDriverCustomization();
            Assert.True(DriverCustomization.Get().ForceLogin);
            Assert.False(DriverCustomization.Get().ChangeLogo || DriverCustomization.Get().DefaultRecipientsFromIECookie);
            // With a cookie name but no CookieDomainURL, the recipient-cookie flag is expected to
            // stay off.
            DriverCustomization.Save(new PrintDriverCustomForClient { PrintDriverIsCustom = true, CookieName = "fax" });
            Assert.False(DriverCustomization.Get().DefaultRecipientsFromIECookie);
        }

        [Fact]
        public void TheRecipientCookieGivesRecipientsSubjectAndTrackingForItsDomainAndName()
        {
            // Each line is tab-separated: the domain, the cookie name, then URL-encoded pairs. "+"
            // decodes to a space and %5B/%5D to brackets, and in each recipient the fax number
            // after %7C ('|') is kept out of the Name.
            File.WriteAllLines(PrintDriverLocalRecipientCollection.LocalRecipientFile, new[]
            {
                ".acme.example\tfax\tsubject=Lab+results%5Bcomma%5D+May&tracking=VC0x&recipient=Dr%20Who%7C5550001&recipient=Dr%20No%7C5550002",
                "other.example\tfax\trecipient=Wrong%7C5550009"
            });
            PrintDriverLocalRecipientCollection cookie = new PrintDriverLocalRecipientCollection(new Uri("http://www.acme.example/app"), "fax");
            Assert.True(cookie.IsValid);
            Assert.Equal("Lab results[comma] May", cookie.Subject);
            Assert.Equal("VC0x", cookie.Tracking);
            Assert.Equal(new[] { "Dr Who", "Dr No" }, cookie.Recipients.Values.Select(r => r.Name));
            Assert.False(new PrintDriverLocalRecipientCollection(new Uri("http://www.acme.example/"), "other").IsValid);
            // After the file is deleted, a new instance for the same domain and name is invalid,
            // so no earlier read is reused.
            PrintDriverLocalRecipientCollection.DeleteLocalRecipientFile();
            Assert.False(new PrintDriverLocalRecipientCollection(new Uri("http://www.acme.example/app"), "fax").IsValid);
        }

        [Fact]
        public void CheckingForUpdatesReportsWhyTheUpdaterDidNotStart()
        {
            Exception why;
            // The check is expected to return false and to hand back a non-null exception through
            // its out parameter; the test does not look at which exception.
            Assert.False(new QSetup("FaxModule").CheckForUpdates(out why));
            Assert.NotNull(why);
        }
    }
}
