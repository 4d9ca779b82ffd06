/*
 * Declares the XFax server operations, most of them keyed by a delivery id or a document path.
 * Image URLs come in pairs, full-size and thumbnail, each available by document path or by
 * delivery id, and all take the same page index, width, height and rotation arguments. The PDF and
 * TIFF bulk exports write into a stream the caller supplies, and they report a document count and
 * error text through out parameters. SignDocument, ReleaseHold and DeleteMessage report errors
 * through an errorMessage out parameter in the same way.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TaldaVan.BusinessObjects;

namespace TaldaVan.Services.Interface
{
    /// <summary>
    /// Documents, images, sending and signing through the XFax server API.
    /// </summary>
    public interface IXfaxServerApiProvider : IServiceProvider
    {
        string GetDocumentXml(string DeliveryId);
        string GetDocumentPath(string DeliveryId);
        IList<string> GetDocumentPaths(string DeliveryId);
        string GetImageUrl(string documentPath, int pageIndex, int imageWidth, int imageHeight, int imageRotation);
        string GetThumbnailImageUrl(string documentPath, int pageIndex, int imageWidth, int imageHeight, int imageRotation);
        string GetImageUrlByDeliveryId(string deliveryId, int pageIndex, int imageWidth, int imageHeight, int imageRotation);
        string GetThumbnailImageUrlByDeliveryId(string deliveryId, int pageIndex, int imageWidth, int imageHeight, int imageRotation);
        IList<FaxDocument> GetFaxDocuments(string DeliveryId);
        bool GetPdfDocuments(IList deliveryIds, Stream outputStream, out int documentCount, out string errorMessage);
        bool GetTiffDocuments(IList deliveryIds, Stream outputStream, out int documentCount, out string errorMessage);
        /// <summary>
        /// Unlike the bulk exports, this call hands a stream back through its out parameter and
        /// returns a long.
        /// </summary>
        long WriteFaxDocument(string deliveryId, out Stream outputStream);
        string SendFax(XmlDocument xmlPayload, IList documentStreamList, out string ErrorMessage);
        IList<string> GetAllDocumentImages(IList<string> deliveryIds, int imageWidth, int imageHeight, int imageRotation);
        /// <summary>
        /// SetSession and LoginUser take the session token and the HTTP context as object, so the
        /// contract names no web type.
        /// </summary>
        void SetSession(object sessionToken);
        UserData LoginUser(string userName, string passWord, object httpContext, out string loginMessage);
        bool SignDocument(SignPageRequest signPageRequest, out string errorMessage);
        int GetTiffImage(string deliveryId, System.IO.Stream outputStream);
        bool ReleaseHold(string messageId, string userId, out string errorMessage);
        bool DeleteMessage(string messageId, string userId, out string errorMessage);
    }
}
