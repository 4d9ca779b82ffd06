using System.Collections.Generic;
using System.Xml;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// Reads the XML files and replies the driver and the providers share.
    /// </summary>
    public static partial class XmlHelper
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
    }
}
