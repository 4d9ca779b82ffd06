/*
 * Implements IXfaxServerApiProvider from fixed local files and constant results, whatever delivery
 * id is passed. Document XML comes from one local file. The path, document and delivery-id image
 * methods all build on that XML through XmlHelper. Image methods return one constant URL, and the
 * PDF and TIFF methods copy local files into the caller's stream. Login, signing, sending, hold
 * release and deletion report success with fixed messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
namespace TaldaVan.Services.Providers
{
    public class mockXfaxServerApiProvider : IXfaxServerApiProvider
    {
        public string GetDocumentXml(string DeliveryId)
        {
            // DeliveryId does not affect the result, and a missing file throws from
            // File.ReadAllText.
            return File.ReadAllText(@"c:\gardetec\test_multi_doc.xml");
        }

        public string GetDocumentPath(string DeliveryId)
        {
            // Returns the first path XmlHelper finds, or an empty string when the XML is empty or
            // lists no paths.
            string xml = GetDocumentXml(DeliveryId);
            List<string> docPaths = new List<string>();
            if(!string.IsNullOrEmpty(xml))
                docPaths.AddRange(XmlHelper.GetDocumentPaths(xml));

            if(docPaths.Count > 0)
                return docPaths[0];

            return string.Empty;
        }

        public IList<string> GetDocumentPaths(string DeliveryId)
        {
            string xml = GetDocumentXml(DeliveryId);
            List<string> docPaths = new List<string>();

            if(!string.IsNullOrEmpty(xml))
                docPaths.AddRange(XmlHelper.GetDocumentPaths(xml));

            return docPaths;
        }

        public string GetImageUrl(string documentPath, int pageIndex, int imageWidth,
            int imageHeight, int imageRotation)
        {
            return "http://etc.usf.edu/clipart/3200/3236/butterfly_3_lg.gif";
        }

        public string GetThumbnailImageUrl(string documentPath, int pageIndex,
            int imageWidth, int imageHeight, int imageRotation)
        {
            return "http://etc.usf.edu/clipart/3200/3236/butterfly_3_lg.gif";
        }

        public string GetImageUrlByDeliveryId(string deliveryId, int pageIndex, 
            int imageWidth, int imageHeight, int imageRotation)
        {
            // Resolving the path reads the document file on every call before the URL is produced.
            // The thumbnail variant below does the same.
            string documentPath = this.GetDocumentPath(deliveryId);

            return this.GetImageUrl(documentPath, pageIndex, imageWidth, imageHeight, imageRotation);
        }

        public string GetThumbnailImageUrlByDeliveryId(string deliveryId, int pageIndex, 
            int imageWidth, int imageHeight, int imageRotation)
        {
            string documentPath = this.GetDocumentPath(deliveryId);

            return this.GetThumbnailImageUrl(documentPath, pageIndex, imageWidth, imageHeight, imageRotation);
        }

        public IList<FaxDocument> GetFaxDocuments(string DeliveryId)
        {
            // Empty XML yields an empty list without calling XmlHelper.
            string xml = this.GetDocumentXml(DeliveryId);

            if(string.IsNullOrEmpty(xml))
                return new List<FaxDocument>();

            return XmlHelper.GetDocuments(xml);
        }

        public bool GetPdfDocuments(IList deliveryIds, Stream outputStream, out Int32 documentCount, out string errorMessage)
        {
            // A missing file throws before the out parameters are set. When the file is present,
            // its bytes are written at the stream's current position, and documentCount is 3
            // however many ids are passed.
            if(File.Exists(@"c:\GardeTec\testfile.pdf"))
            {
                byte[] bytes = File.ReadAllBytes(@"c:\GardeTec\testfile.pdf");
                outputStream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                throw new Exception("testfile.pdf not located to test GetPdfDocuments()");
            }

            documentCount = 3;
            errorMessage = "Got the fake test document.";
            return true;
        }

        public bool GetTiffDocuments(IList deliveryIds, Stream outputStream, out Int32 documentCount, out string errorMessage)
        {
            // Same flow as GetPdfDocuments, using a TIFF file and its own exception message.
            if(File.Exists(@"c:\GardeTec\testfile.tif"))
            {
                byte[] bytes = File.ReadAllBytes(@"c:\GardeTec\testfile.tif");
                outputStream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                throw new Exception("testfile.tif not located to test GetTiffDocuments()");
            }

            documentCount = 3;
            errorMessage = "Got the fake test document.";
            return true;
        }

        public IList<string> GetAllDocumentImages(IList<string> deliveryIds, int imageWidth,
            int imageHeight, int imageRotation)
        {
            List<string> faxImageUrls = new List<string>();

            // One identical URL is added per id, so the count matches the input, and an empty list
            // gives an empty result.
            foreach (string deliveryId in deliveryIds)
            {
                faxImageUrls.Add("http://etc.usf.edu/clipart/3200/3236/butterfly_3_lg.gif");
            }

            return faxImageUrls;
        }

        public void SetSession(object sessionToken)
        {

        }

        public UserData LoginUser(string userName, string passWord,
            object httpContext, out string loginMessage)
        {
            loginMessage = "User logged in.";
            return new UserData();
        }

        public bool SignDocument(SignPageRequest signPageRequest,
            out string errorMessage)
        {
            // Copies a fixed local TIFF to the requested output path, overwriting any file already
            // there. A missing source file throws before errorMessage is set.
            File.WriteAllBytes(signPageRequest.pOutputFilePath, File.ReadAllBytes(@"c:\testtemp.tif"));
            errorMessage = "Document signed.";
            return true;
        }

        public long WriteFaxDocument(string deliveryId, out Stream outputStream)
        {
            // The caller receives a new MemoryStream over the file's bytes and owns its disposal.
            // The return value is 0.
            outputStream = new MemoryStream(File.ReadAllBytes(@"c:\testtemp.tif"));
            return 0;
        }

        public int GetTiffImage(string deliveryId, System.IO.Stream outputStream)
        {
            // The caller's stream receives a copy of a fixed local TIFF, and the returned count
            // of 5 is fixed.
            byte[] image = File.ReadAllBytes(@"c:\testtemp.tif");
            outputStream.Write(image, 0, image.Length);

            return 5;
        }

        public string SendFax(System.Xml.XmlDocument xmlPayload, System.Collections.IList documentStreamList, out string ErrorMessage)
        {
            ErrorMessage = "Fax Sent (but not really)";
            // A constant message id is returned without reading the payload or the document
            // streams.
            return "123456";
        }

        public bool ReleaseHold(string messageId, string userId, out string errorMessage)
        {
            // This and DeleteMessage report success and echo the message id in errorMessage.
            // userId does not affect either result.
            errorMessage = "Hold released on messageid " + messageId + ".";
            return true;
        }

        public bool DeleteMessage(string messageId, string userId, out string errorMessage)
        {
            errorMessage = "Message with messageid " + messageId + " was deleted. (not really)";
            return true;
        }

    }
}
