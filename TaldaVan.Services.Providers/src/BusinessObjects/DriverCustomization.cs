using System.IO;
using System.Xml.Serialization;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// How a customer's printer driver behaves: the flags the driver's screens read, kept in the
    /// customization file (the login takes on the customer's print-driver customization; sign-out
    /// takes it back).
    /// </summary>
    public class DriverCustomization
    {
        public const string CustomizationFile = @"c:\Gardetec\customization.xml";
        public const string LocalInstallFile = @"c:\Gardetec\local.xml";

        private static DriverCustomization current;

        public bool ForceLogin;
        public bool DisableAttachMore;
        public bool ChangeLogo;
        public string ImageFilename = string.Empty;
        public bool DisableAddRecipients;
        public bool RequireSigningBeforeSending;
        public bool DisableSaveFax;
        public bool DisableSubject;
        public bool DisableTracking;
        public bool HideNotes;
        public bool HideCoverPage;
        public bool DefaultRecipientsFromIECookie;
        public string CookieDomainURL = string.Empty;
        public string CookieName = string.Empty;
        public bool PrefixSubjectWithUserFirstLastName;
        public bool TrackingConvertFromBase64;
        public string CheckForUpdateModule = string.Empty;
        /// <summary>Signatures placed on the document in this run; not saved.</summary>
        [XmlIgnore]
        public int SignaturesBurnedIn;

        /// <summary>The customization in force: the customization file's, or the defaults.</summary>
        public static DriverCustomization Get()
        {
            if (current == null)
            {
                current = new DriverCustomization();
                if (File.Exists(CustomizationFile))
                {
                    using (FileStream file = File.OpenRead(CustomizationFile))
                    {
                        current = (DriverCustomization)new XmlSerializer(typeof(DriverCustomization)).Deserialize(file);
                    }
                }
            }
            return current;
        }

        /// <summary>Takes on the customer's print-driver customization and writes the customization file.</summary>
        public static void Save(PrintDriverCustomForClient custom)
        {
            DriverCustomization customization = Get();
            customization.ChangeLogo = custom.PrintDriverIsCustom;
            customization.ImageFilename = custom.ImageFilename ?? string.Empty;
            customization.DefaultRecipientsFromIECookie = custom.PrintDriverIsCustom && !string.IsNullOrEmpty(custom.CookieName) && !string.IsNullOrEmpty(custom.CookieDomainURL);
            customization.CookieDomainURL = custom.CookieDomainURL ?? string.Empty;
            customization.CookieName = custom.CookieName ?? string.Empty;
            using (FileStream file = File.Create(CustomizationFile))
            {
                new XmlSerializer(typeof(DriverCustomization)).Serialize(file, customization);
            }
        }

        /// <summary>
        /// Takes back what Save took on from the customer's print-driver customization; the other
        /// flags in the customization file stay, and the file is read again on next use.
        /// </summary>
        public static void RemoveDriverCustomization()
        {
            Save(new PrintDriverCustomForClient());
            current = null;
        }

        /// <summary>The install value local.xml holds ("Ixvoro" asks for a pin), or an empty string.</summary>
        public static string GetLocalInstallValue()
        {
            return XmlHelper.ReadLocalInstallXmlFile(new UserSettings(), LocalInstallFile).LocalInstallValue;
        }
    }
}
