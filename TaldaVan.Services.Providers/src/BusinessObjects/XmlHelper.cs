using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// Reads the XML files and replies the driver and the providers share.
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// The paths of a delivery's documents, in order: each <c>document</c> element's <c>path</c>.
        /// </summary>
        public static IList<string> GetDocumentPaths(string deliveryXml)
        {
            List<string> paths = new List<string>();
            foreach (FaxDocument document in GetDocuments(deliveryXml))
            {
                paths.Add(document.FilePath);
            }
            return paths;
        }

        /// <summary>
        /// A delivery's documents: each <c>document</c> element with its <c>name</c>, <c>path</c> and <c>pages</c>.
        /// </summary>
        public static IList<FaxDocument> GetDocuments(string deliveryXml)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(deliveryXml);
            List<FaxDocument> documents = new List<FaxDocument>();
            foreach (XmlElement element in xml.GetElementsByTagName("document"))
            {
                FaxDocument document = new FaxDocument();
                document.FileName = element.GetAttribute("name");
                document.FilePath = element.GetAttribute("path");
                int pages;
                int.TryParse(element.GetAttribute("pages"), out pages);
                document.PageCount = pages;
                documents.Add(document);
            }
            return documents;
        }
    
        /// <summary>
        /// The settings saved in user.xml; a missing file gives empty settings (no user logged in).
        /// </summary>
        public static UserSettings ReadUserXmlFile(string path)
        {
            UserSettings settings = new UserSettings();
            if (!File.Exists(path)) return settings;
            XmlElement user = Load(path);
            settings.Username = Field(user, "Username", settings.Username);
            settings.Password = Field(user, "Password", settings.Password);
            settings.FullName = Field(user, "FullName", settings.FullName);
            settings.Server = Field(user, "Server", settings.Server);
            return settings;
        }

        /// <summary>
        /// Adds the install values of local.xml (written by the installer) to the settings; a value
        /// the file does not hold, or a missing file, leaves the settings as they are.
        /// </summary>
        public static UserSettings ReadLocalInstallXmlFile(UserSettings settings, string path)
        {
            if (!File.Exists(path)) return settings;
            XmlElement local = Load(path);
            settings.LocalInstallValue = Field(local, "LocalInstallValue", settings.LocalInstallValue);
            settings.Server = Field(local, "Server", settings.Server);
            return settings;
        }

        public static void SaveUserXmlFile(string path, UserSettings settings)
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement user = xml.CreateElement("user");
            xml.AppendChild(user);
            user.AppendChild(xml.CreateElement("Username")).InnerText = settings.Username;
            user.AppendChild(xml.CreateElement("Password")).InnerText = settings.Password;
            user.AppendChild(xml.CreateElement("FullName")).InnerText = settings.FullName;
            user.AppendChild(xml.CreateElement("Server")).InnerText = settings.Server;
            xml.Save(path);
        }

        private static XmlElement Load(string path)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            return xml.DocumentElement;
        }

        private static string Field(XmlElement parent, string name, string missing)
        {
            XmlElement field = parent[name];
            return field == null ? missing : field.InnerText;
        }
    }
}
