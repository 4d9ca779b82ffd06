/*
 * Exercises XfaxServerApiProvider, obtained from ProviderFactory.GetWelsarixApi, across sending,
 * document lookup, image URLs, bundling, login, page signing and message removal. Most tests first
 * send a two-page TIFF through Send and then query the provider by the returned id. Each of them
 * therefore relies on the server keeping what the earlier call stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using Xunit;

namespace TaldaVan.Tests
{
    /// <summary>
    /// XfaxServerApiProvider's jobs through ProviderFactory.GetWelsarixApi() and the galrania.xsuite stand-in.
    /// </summary>
    public class XfaxServerApiProviderTests
    {
        private static IXfaxServerApiProvider Api()
        {
            return (IXfaxServerApiProvider)ProviderFactory.GetWelsarixApi();
        }

        private static string Send(params string[] faxes)
        {
            XmlDocument payload = new XmlDocument();
            // The payload gets one recipient element per fax number but only one document, so
            // several numbers give several deliveries that share one file.
            payload.LoadXml("<fax>" + string.Concat(faxes.Select(f => "<recipient fax=\"" + f + "\"/>")) + "</fax>");
            string message;
            string id = Api().SendFax(payload, new ArrayList { new MemoryStream(StandInsFixture.Tiff(2, "")) }, out message);
            // The message embeds the id after two spaces, so this also checks that the returned id
            // matches the text.
            Assert.Equal("Message sent/saved.  New message id = " + id, message);
            return id;
        }

        [Fact]
        public void ASentFaxIsKeptWithItsDocumentsAndImageUrls()
        {
            string id = Send("5551111", "5552222");
            IXfaxServerApiProvider api = Api();
            FaxDocument document = api.GetFaxDocuments(id).Single();
            Assert.Equal(2, document.PageCount);
            Assert.Equal(document.FilePath, api.GetDocumentPath(id));
            Assert.Equal(new[] { document.FilePath }, api.GetDocumentPaths(id));
            Assert.Contains("<document ", api.GetDocumentXml(id));
            // The second recipient's delivery has the next id, and both deliveries point at the
            // same file path.
            Assert.Equal(new[] { document.FilePath, document.FilePath }, api.GetDocumentPaths((long.Parse(id) + 1).ToString()).Concat(api.GetDocumentPaths(id)));

            // The path is escaped with Uri.EscapeDataString, and the page, size and rotation
            // follow as query parameters on port 8093.
            Assert.Equal("http://127.0.0.1:8093/image?path=" + Uri.EscapeDataString(document.FilePath) + "&page=1&width=100&height=200&rotation=90", api.GetImageUrl(document.FilePath, 1, 100, 200, 90));
            Assert.Contains("/thumbnail?", api.GetThumbnailImageUrlByDeliveryId(id, 0, 10, 10, 0));
            Assert.Equal(api.GetImageUrl(document.FilePath, 1, 1, 1, 0), api.GetImageUrlByDeliveryId(id, 1, 1, 1, 0));
            // Two deliveries that each carry the two-page document give four images.
            Assert.Equal(4, api.GetAllDocumentImages(new List<string> { id, (long.Parse(id) + 1).ToString() }, 1, 1, 0).Count);
        }

        [Fact]
        public void AnUnknownDeliveryHasNoDocumentsAndAnEmptyPayloadIsRefused()
        {
            // An unknown id gives an empty string and an empty list rather than an exception.
            Assert.Equal(string.Empty, Api().GetDocumentPath("404"));
            Assert.Empty(Api().GetFaxDocuments("404"));
            string message;
            // A payload without recipients is refused: the call returns no id and puts the reason
            // in the message.
            Assert.Equal(string.Empty, Api().SendFax(new XmlDocument { InnerXml = "<fax/>" }, new ArrayList { new MemoryStream(StandInsFixture.Tiff(1, "")) }, out message));
            Assert.Contains("nothing to send", message);
        }

        [Fact]
        public void DocumentsAreBundledAndWritten()
        {
            string id = Send("5551111");
            byte[] document = File.ReadAllBytes(Api().GetDocumentPath(id));
            MemoryStream pdf = new MemoryStream(), tiff = new MemoryStream(), image = new MemoryStream();
            int count;
            string message;
            Assert.True(Api().GetPdfDocuments(new ArrayList { id }, pdf, out count, out message));
            Assert.Equal(1, count);
            // A single id comes back unchanged, so the PDF bundle equals the stored file byte for
            // byte.
            Assert.Equal(document, pdf.ToArray());
            // The same id listed twice is counted twice.
            Assert.True(Api().GetTiffDocuments(new ArrayList { id, id }, tiff, out count, out message));
            Assert.Equal(2, count);
            Assert.False(Api().GetTiffDocuments(new ArrayList { "404" }, tiff, out count, out message));
            Assert.Equal("No delivery 404.", message);
            Stream written;
            Assert.Equal(document.Length, Api().WriteFaxDocument(id, out written));
            // Asking for one byte more than the document proves the stream holds exactly the
            // document and nothing after it.
            Assert.Equal(document, new BinaryReader(written).ReadBytes(document.Length + 1));
            Assert.Equal(1, Api().GetTiffImage(id, image));
            Assert.Equal(document, image.ToArray());
        }

        [Fact]
        public void UsersLogInFromTheServersList()
        {
            string message;
            // Only credentials the server knows will log in. The returned UserData echoes them,
            // and a wrong password gives null together with an error message.
            UserData user = Api().LoginUser("xfax", "secret", null, out message);
            Assert.Equal("xfax", user.logonName);
            Assert.Equal("secret", user.password);
            Assert.Equal("xfax logged in.", message);
            Assert.Null(Api().LoginUser("xfax", "wrong", null, out message));
            Assert.StartsWith("Error logging in.", message);
        }

        [Fact]
        public void APageIsSignedIntoAFileOrAStream()
        {
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            File.WriteAllBytes(input, StandInsFixture.Tiff(2, ""));
            SignPageRequest request = new SignPageRequest { pInputFilePath = input, pInputPageIndex = 1, pOutputFilePath = output, pSignatureText = "Signed", pFontName = "Arial", pLocationWidth = 16, pLocationHeight = 8 };
            string message;
            // Page index 1 is the second page of the two-page input, and the signed output keeps
            // the 16-pixel width.
            Assert.True(Api().SignDocument(request, out message));
            Assert.Equal("Document signed.", message);
            using (Image signed = Image.FromFile(output)) Assert.Equal(16, signed.Width);
            // Once pOutputFileStream is set, the signed page is written into it.
            request.pOutputFileStream = new MemoryStream();
            Assert.True(Api().SignDocument(request, out message));
            Assert.NotEqual(0, request.pOutputFileStream.Length);
            request.pInputPageIndex = 2;
            // Index 2 lies past the last page, which shows that the index counts from zero.
            Assert.False(Api().SignDocument(request, out message));
            Assert.Equal("Error signing document: no such page...  Extended Info: page index 2", message);
        }

        [Fact]
        public void HeldMessagesAreReleasedAndDeleted()
        {
            string id = Send("5551111");
            string message;
            Assert.True(Api().ReleaseHold(id, "xfax", out message));
            Assert.True(Api().DeleteMessage(id, "xfax", out message));
            Assert.Equal("Message with messageid " + id + " was deleted.", message);
            Assert.Empty(Api().GetFaxDocuments(id));
            // A second delete of the same id fails because the first one removed the message.
            Assert.False(Api().DeleteMessage(id, "xfax", out message));
            Assert.Equal("No message " + id + ".", message);
        }
    }
}
