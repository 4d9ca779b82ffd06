// Stand-in for the XFax server API (galrania.xsuite), which cannot be had here. It holds only the
// members XfaxServerApiProvider calls and keeps everything in this process: the faxes sent to it,
// their documents (as files under a store folder), the users from the appSettings key
// "XFaxUsers" ("name=password;name=password") and the user whose session was registered last.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Xml;
using galrania.xsuite.libx.db;
using galrania.xsuite.xappx.security;
using galrania.xsuite.xmsx.api.entity;

namespace galrania.xsuite.libx.db
{
    public interface IDbSession : IDisposable
    {
        void closeSessionSafe();
    }
}

namespace galrania.xsuite.xappx.security
{
    public interface IXSessionToken
    {
        string UserId { get; }
    }

    public interface IXUser
    {
        string userId { get; }
        string logonName { get; }
        string displayName { get; }
        string firstName { get; }
        string lastName { get; }
        string email { get; }
    }

    public interface IXUserCredentials
    {
        string password { get; }
    }
}

namespace galrania.xsuite.xmsx.api.entity
{
    public interface IXFaxApiResult
    {
        bool IsSuccess { get; }
        string Info { get; }
        string ExtendedInfo { get; }
        Exception ErrorException { get; }
    }

    public interface IXFaxApiSendFaxResult
    {
        string MessageId { get; }
    }

    public interface IXFaxSignatureSpec
    {
        int CanvasHeight { get; set; }
        int CanvasWidth { get; set; }
        bool EnableTrace { get; set; }
        bool FontBoldSetting { get; set; }
        bool FontItalicSetting { get; set; }
        string FontName { get; set; }
        bool FontUnderlineSetting { get; set; }
        int LocationHeight { get; set; }
        int LocationWidth { get; set; }
        int LocationX { get; set; }
        int LocationY { get; set; }
        string SecurityLogoFilePath { get; set; }
        int SecurityLogoPageIndex { get; set; }
        string SignatureText { get; set; }
        bool TransparencyFlag { get; set; }
    }
}

namespace galrania.xsuite.xmsx.api.server
{
    public interface IXFaxServerApi
    {
        IXFaxMessageService GetMessageService();
        IXFaxImagingService GetImagingService();
        IXFaxSecurityService GetSecurityService();
        IXFaxImagingSignatureService GetImagingSignatureService();
        IXSessionToken GetUserSessionToken();
        IDbSession CreateDbSession();
    }

    public interface IXFaxMessageService
    {
        void GetDeliveryXml(IXSessionToken token, IDbSession dbSession, string deliveryId, int flags, XmlTextWriter writer);
        int BundleDeliveryDocuments(IXSessionToken token, IDbSession dbSession, IList deliveryIds, bool asPdf, bool includeCover, bool includeLog, Stream outputStream);
        long GetDeliveryDocument(IXSessionToken token, IDbSession dbSession, string deliveryId, bool asPdf, bool includeCover, Stream outputStream);
        IXFaxApiSendFaxResult SendFax(IXSessionToken token, XmlDocument payload, IList documentStreams);
        void ExecuteMessageAction(IXSessionToken token, string userId, string messageId, string action, string argument);
    }

    public interface IXFaxImagingService
    {
        string BuildImageUrl(string documentPath, int pageIndex, int width, int height, int rotation);
        string BuildImageThumbnailUrl(string documentPath, int pageIndex, int width, int height, int rotation);
        int BundleTiffFiles(IList documentPaths, bool asPdf, bool deleteAfter, Stream outputStream);
    }

    public interface IXFaxSecurityService
    {
        IXUser AuthenticateUser(IDbSession dbSession, string userName, string password, out IXFaxApiResult result);
        IXFaxApiResult RegisterUserSession(IDbSession dbSession, IXUser user, HttpContext httpContext);
    }

    public interface IXFaxImagingSignatureService
    {
        IXFaxSignatureSpec CreateSignatureSpec();
        bool SignPage(string outputFilePath, string inputFilePath, int pageIndex, IXFaxSignatureSpec spec, out IXFaxApiResult result);
        bool SignPage(Stream outputStream, string inputFilePath, int pageIndex, IXFaxSignatureSpec spec, out IXFaxApiResult result);
    }

    public static class XFaxServerApiContext
    {
        private static readonly XFaxServer Server = new XFaxServer();

        public static IXFaxServerApi GetApi()
        {
            return Server;
        }
    }

    internal class XFaxServer : IXFaxServerApi, IXFaxMessageService, IXFaxImagingService, IXFaxSecurityService, IXFaxImagingSignatureService, IDbSession
    {
        private class Delivery
        {
            public string MessageId;
            public string Fax;
            public List<string> Documents = new List<string>();
            public bool OnHold;
        }

        private readonly Dictionary<string, Delivery> deliveries = new Dictionary<string, Delivery>();
        private readonly string storeFolder = Path.Combine(Path.GetTempPath(), "xfax-" + Guid.NewGuid().ToString("N"));
        private int lastId = 1000;
        private XUser sessionUser = new XUser("0", "");

        public IXFaxMessageService GetMessageService() { return this; }
        public IXFaxImagingService GetImagingService() { return this; }
        public IXFaxSecurityService GetSecurityService() { return this; }
        public IXFaxImagingSignatureService GetImagingSignatureService() { return this; }
        public IXSessionToken GetUserSessionToken() { return sessionUser; }
        public IDbSession CreateDbSession() { return this; }
        public void closeSessionSafe() { }
        public void Dispose() { }

        public void GetDeliveryXml(IXSessionToken token, IDbSession dbSession, string deliveryId, int flags, XmlTextWriter writer)
        {
            Delivery delivery;
            if (!deliveries.TryGetValue(deliveryId ?? string.Empty, out delivery))
            {
                return;
            }
            writer.WriteStartElement("delivery");
            writer.WriteAttributeString("id", deliveryId);
            writer.WriteAttributeString("messageId", delivery.MessageId);
            writer.WriteAttributeString("fax", delivery.Fax);
            writer.WriteStartElement("documents");
            foreach (string path in delivery.Documents)
            {
                writer.WriteStartElement("document");
                writer.WriteAttributeString("name", Path.GetFileName(path));
                writer.WriteAttributeString("path", path);
                writer.WriteAttributeString("pages", PageCount(path).ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public int BundleDeliveryDocuments(IXSessionToken token, IDbSession dbSession, IList deliveryIds, bool asPdf, bool includeCover, bool includeLog, Stream outputStream)
        {
            List<string> paths = new List<string>();
            foreach (object deliveryId in deliveryIds)
            {
                paths.AddRange(Find(deliveryId.ToString()).Documents);
            }
            return BundleTiffFiles(paths, asPdf, false, outputStream);
        }

        public long GetDeliveryDocument(IXSessionToken token, IDbSession dbSession, string deliveryId, bool asPdf, bool includeCover, Stream outputStream)
        {
            byte[] data = File.ReadAllBytes(Find(deliveryId).Documents[0]);
            outputStream.Write(data, 0, data.Length);
            return data.Length;
        }

        /// <summary>
        /// Keeps one delivery for each <c>recipient</c> element's <c>fax</c> attribute, each with
        /// every document stream; the message id is the first delivery's id.
        /// </summary>
        public IXFaxApiSendFaxResult SendFax(IXSessionToken token, XmlDocument payload, IList documentStreams)
        {
            XmlNodeList recipients = payload.GetElementsByTagName("recipient");
            if (recipients.Count == 0 || documentStreams.Count == 0)
            {
                return new XResult(false, "nothing to send", "the payload needs a recipient and a document", null);
            }
            Directory.CreateDirectory(storeFolder);
            string messageId = (lastId + 1).ToString();
            List<string> documents = new List<string>();
            foreach (Stream stream in documentStreams)
            {
                string path = Path.Combine(storeFolder, messageId + "-" + documents.Count + ".tif");
                using (FileStream file = File.Create(path))
                {
                    stream.CopyTo(file);
                }
                documents.Add(path);
            }
            foreach (XmlElement recipient in recipients)
            {
                Delivery delivery = new Delivery();
                delivery.MessageId = messageId;
                delivery.Fax = recipient.GetAttribute("fax");
                delivery.Documents.AddRange(documents);
                deliveries[(++lastId).ToString()] = delivery;
            }
            return new XResult(true, "sent", "", messageId);
        }

        public void ExecuteMessageAction(IXSessionToken token, string userId, string messageId, string action, string argument)
        {
            List<string> ids = new List<string>();
            foreach (KeyValuePair<string, Delivery> entry in deliveries)
            {
                if (entry.Value.MessageId == messageId) ids.Add(entry.Key);
            }
            if (ids.Count == 0)
            {
                throw new InvalidOperationException("No message " + messageId + ".");
            }
            foreach (string id in ids)
            {
                switch (action)
                {
                    case "MSG.ACTION.RELEASE":
                        deliveries[id].OnHold = false;
                        break;
                    case "MSG.ACTION.PERMANENTDELETE":
                        deliveries.Remove(id);
                        break;
                    default:
                        throw new NotSupportedException("Unknown message action " + action + ".");
                }
            }
        }

        public string BuildImageUrl(string documentPath, int pageIndex, int width, int height, int rotation)
        {
            return ImageUrl("image", documentPath, pageIndex, width, height, rotation);
        }

        public string BuildImageThumbnailUrl(string documentPath, int pageIndex, int width, int height, int rotation)
        {
            return ImageUrl("thumbnail", documentPath, pageIndex, width, height, rotation);
        }

        public int BundleTiffFiles(IList documentPaths, bool asPdf, bool deleteAfter, Stream outputStream)
        {
            foreach (string path in documentPaths)
            {
                byte[] data = File.ReadAllBytes(path);
                outputStream.Write(data, 0, data.Length);
            }
            return documentPaths.Count;
        }

        public IXUser AuthenticateUser(IDbSession dbSession, string userName, string password, out IXFaxApiResult result)
        {
            foreach (string entry in (ConfigurationManager.AppSettings["XFaxUsers"] ?? string.Empty).Split(';'))
            {
                int equals = entry.IndexOf('=');
                if (equals > 0 && entry.Substring(0, equals) == userName && entry.Substring(equals + 1) == password)
                {
                    result = new XResult(true, "authenticated", "", null);
                    return new XUser(userName, password);
                }
            }
            result = new XResult(false, "not authenticated", "unknown user or wrong password", null);
            return null;
        }

        public IXFaxApiResult RegisterUserSession(IDbSession dbSession, IXUser user, HttpContext httpContext)
        {
            sessionUser = (XUser)user;
            return new XResult(true, "registered", "", null);
        }

        public IXFaxSignatureSpec CreateSignatureSpec()
        {
            return new XSignatureSpec();
        }

        public bool SignPage(string outputFilePath, string inputFilePath, int pageIndex, IXFaxSignatureSpec spec, out IXFaxApiResult result)
        {
            using (MemoryStream signed = new MemoryStream())
            {
                if (!SignPage(signed, inputFilePath, pageIndex, spec, out result)) return false;
                File.WriteAllBytes(outputFilePath, signed.ToArray());
                return true;
            }
        }

        /// <summary>
        /// Draws the signature text in its box on the page and writes that page as a TIFF.
        /// </summary>
        public bool SignPage(Stream outputStream, string inputFilePath, int pageIndex, IXFaxSignatureSpec spec, out IXFaxApiResult result)
        {
            if (!File.Exists(inputFilePath))
            {
                result = new XResult(false, "no input file", inputFilePath, null);
                return false;
            }
            using (Image image = Image.FromFile(inputFilePath))
            {
                if (pageIndex < 0 || pageIndex >= image.GetFrameCount(FrameDimension.Page))
                {
                    result = new XResult(false, "no such page", "page index " + pageIndex, null);
                    return false;
                }
                image.SelectActiveFrame(FrameDimension.Page, pageIndex);
                using (Bitmap page = new Bitmap(image))
                using (Graphics graphics = Graphics.FromImage(page))
                using (Font font = new Font(spec.FontName ?? "Arial", Math.Max(8, spec.LocationHeight / 2), (spec.FontBoldSetting ? FontStyle.Bold : 0) | (spec.FontItalicSetting ? FontStyle.Italic : 0) | (spec.FontUnderlineSetting ? FontStyle.Underline : 0)))
                {
                    graphics.DrawString(spec.SignatureText ?? string.Empty, font, Brushes.Black, new RectangleF(spec.LocationX, spec.LocationY, spec.LocationWidth, spec.LocationHeight));
                    page.Save(outputStream, ImageFormat.Tiff);
                }
            }
            result = new XResult(true, "signed", "", null);
            return true;
        }

        private Delivery Find(string deliveryId)
        {
            Delivery delivery;
            if (!deliveries.TryGetValue(deliveryId ?? string.Empty, out delivery))
            {
                throw new InvalidOperationException("No delivery " + deliveryId + ".");
            }
            return delivery;
        }

        private static int PageCount(string path)
        {
            using (Image image = Image.FromFile(path))
            {
                return image.GetFrameCount(FrameDimension.Page);
            }
        }

        private static string ImageUrl(string kind, string documentPath, int pageIndex, int width, int height, int rotation)
        {
            return string.Format("{0}/{1}?path={2}&page={3}&width={4}&height={5}&rotation={6}",
                (ConfigurationManager.AppSettings["XFaxImageUrl"] ?? "http://127.0.0.1:8093").TrimEnd('/'), kind,
                Uri.EscapeDataString(documentPath ?? string.Empty), pageIndex, width, height, rotation);
        }
    }

    internal class XUser : IXUser, IXUserCredentials, IXSessionToken
    {
        public XUser(string name, string password)
        {
            logonName = displayName = firstName = UserId = userId = name;
            this.password = password;
        }

        public string UserId { get; private set; }
        public string userId { get; private set; }
        public string logonName { get; private set; }
        public string displayName { get; private set; }
        public string firstName { get; private set; }
        public string lastName { get { return string.Empty; } }
        public string email { get { return logonName + "@xfax.local"; } }
        public string password { get; private set; }
    }

    internal class XResult : IXFaxApiResult, IXFaxApiSendFaxResult
    {
        public XResult(bool isSuccess, string info, string extendedInfo, string messageId)
        {
            IsSuccess = isSuccess;
            Info = info;
            ExtendedInfo = extendedInfo;
            MessageId = messageId;
            ErrorException = isSuccess ? null : new InvalidOperationException(info + ": " + extendedInfo);
        }

        public bool IsSuccess { get; private set; }
        public string Info { get; private set; }
        public string ExtendedInfo { get; private set; }
        public Exception ErrorException { get; private set; }
        public string MessageId { get; private set; }
    }

    internal class XSignatureSpec : IXFaxSignatureSpec
    {
        public int CanvasHeight { get; set; }
        public int CanvasWidth { get; set; }
        public bool EnableTrace { get; set; }
        public bool FontBoldSetting { get; set; }
        public bool FontItalicSetting { get; set; }
        public string FontName { get; set; }
        public bool FontUnderlineSetting { get; set; }
        public int LocationHeight { get; set; }
        public int LocationWidth { get; set; }
        public int LocationX { get; set; }
        public int LocationY { get; set; }
        public string SecurityLogoFilePath { get; set; }
        public int SecurityLogoPageIndex { get; set; }
        public string SignatureText { get; set; }
        public bool TransparencyFlag { get; set; }
    }
}
