/*
 * Wraps a fax server API, fetched from XFaxServerApiContext.GetApi() on every call, to read
 * delivery documents, build page image URLs, bundle or stream documents, send faxes, sign pages,
 * log users in and run message actions. GetDocumentXml is the base of the read path:
 * GetDocumentPath, GetDocumentPaths and GetFaxDocuments parse its XML through XmlHelper, and the
 * image URL, TIFF and page-listing methods build on those. Methods that need a database session
 * open one per call and close it before returning. Most message operations put a fresh token from
 * GetUserSessionToken into _sessionToken immediately before they use it.
 */
using System;
using System.IO;
using System.Collections.Generic;

using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;

using System.Web;
using System.Xml;

using System.Collections;

using galrania.xsuite.xmsx.api.server;
using galrania.xsuite.libx.db;
using galrania.xsuite.xappx.security;
using galrania.xsuite.xmsx.api.entity;

namespace TaldaVan.Services.Providers
{
    public class XfaxServerApiProvider : IXfaxServerApiProvider
    {
		/// <summary>
		/// SetSession writes this field, but GetPdfDocuments, GetTiffDocuments, WriteFaxDocument,
		/// SendFax, ReleaseHold and DeleteMessage each overwrite it with
		/// faxApi.GetUserSessionToken() right before they use it.
		/// </summary>
		private IXSessionToken _sessionToken;

        public string GetDocumentXml(string DeliveryId)
        {
            // Passed unchanged as the flags argument of GetDeliveryXml.
            int NoImageXmlFlags = 5;
            string xmlDocument = null;

            IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
            IXFaxMessageService msgService = faxApi.GetMessageService();

            // A local token is used here, so this method neither reads nor changes _sessionToken.
            IXSessionToken sessionToken = faxApi.GetUserSessionToken();

            using (StringWriter strWriter = new StringWriter())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(strWriter))
                {
                    using (IDbSession dbSession = faxApi.CreateDbSession())
                    {
                        msgService.GetDeliveryXml(sessionToken, dbSession, DeliveryId, NoImageXmlFlags, xmlWriter);
                        // Both writers are flushed before ToString so that XML still buffered in
                        // the XmlTextWriter reaches the StringWriter. Without the flushes the
                        // returned string could be cut short. Any exception from GetDeliveryXml
                        // propagates to the caller, and the using blocks dispose the session and
                        // writers in reverse order.
                        xmlWriter.Flush();
                        strWriter.Flush();

                        xmlDocument = strWriter.ToString();
                    }
                }
            }

            return xmlDocument;

        }   // GetDocumentXml()
        /// <summary>
        /// Returns only the first path that XmlHelper finds, or an empty string when the XML is
        /// empty or holds no paths. For example, paths [a, b] give a.
        /// </summary>
        public string GetDocumentPath(string DeliveryId)
        {
            string docsXml = GetDocumentXml(DeliveryId);
            List<string> documentPaths = new List<string>();

            if (!string.IsNullOrEmpty(docsXml))
            {
                documentPaths.AddRange(XmlHelper.GetDocumentPaths(docsXml));
            }

            if(documentPaths.Count > 0)
            {
                return documentPaths[0];
            }
            else
            {
                return string.Empty;
            }

        }   // GetDocuementPath()
        /// <summary>
        /// Same lookup as GetDocumentPath but keeps every path in XmlHelper's order. It returns an
        /// empty list, never null, when nothing is found.
        /// </summary>
        public IList<string> GetDocumentPaths(string DeliveryId)
        {
            string docsXml = GetDocumentXml(DeliveryId);
            List<string> documentPaths = new List<string>();

            if (!string.IsNullOrEmpty(docsXml))
            {
                documentPaths.AddRange(XmlHelper.GetDocumentPaths(docsXml));
            }

            return documentPaths;
        }   // GetDocumentPaths()

        /// <summary>
        /// Hands all arguments unchanged to the imaging service, which builds the URL. No server
        /// database session is opened.
        /// </summary>
        public string GetImageUrl(string documentPath, int pageIndex, int imageWidth, int imageHeight, int imageRotation)
        {
            string urlToImage = string.Empty;

            IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
            IXFaxImagingService imageService = faxApi.GetImagingService();
            urlToImage = imageService.BuildImageUrl(documentPath, pageIndex, imageWidth, imageHeight, imageRotation);

            return urlToImage;
        }   // GetImageUrl()
        public string GetThumbnailImageUrl(string documentPath, int pageIndex, int imageWidth, int imageHeight, int imageRotation)
        {
            string urlToImage = string.Empty;

            IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
            IXFaxImagingService imageService = faxApi.GetImagingService();
            urlToImage = imageService.BuildImageThumbnailUrl(documentPath, pageIndex, imageWidth, imageHeight, imageRotation);

            return urlToImage;
        }   // GetThumbnailImageUrl()
        /// <summary>
        /// When the delivery has no document, the empty path from GetDocumentPath is still passed
        /// on to BuildImageUrl. The same holds for the thumbnail variant below.
        /// </summary>
        public string GetImageUrlByDeliveryId(string deliveryId, int pageIndex, int imageWidth, int imageHeight, int imageRotation)
        {
            string documentPath = GetDocumentPath(deliveryId);

            return GetImageUrl(documentPath, pageIndex, imageWidth, imageHeight, imageRotation);
        }   // GetImageUrlByDeliveryId()
        public string GetThumbnailImageUrlByDeliveryId(string deliveryId, int pageIndex, int imageWidth, int imageHeight, int imageRotation)
        {
            string documentPath = GetDocumentPath(deliveryId);

            return GetThumbnailImageUrl(documentPath, pageIndex, imageWidth, imageHeight, imageRotation);
        }   // GetThumbnailImageUrlByDeliveryId()

        /// <summary>
        /// Empty XML short-circuits to a new empty list, so XmlHelper.GetDocuments is called only
        /// with non-empty input.
        /// </summary>
        public IList<FaxDocument> GetFaxDocuments(string DeliveryId)
        {
            string xmlDoc = GetDocumentXml(DeliveryId);
            if(string.IsNullOrEmpty(xmlDoc))
            {
                return new List<FaxDocument>();
            }

            return XmlHelper.GetDocuments(xmlDoc);
        }   // GetFaxDocuments()

        // Bundles documents in PDF format
        public bool GetPdfDocuments(IList deliveryIds, Stream outputStream, out int documentCount, out string errorMessage)
        {
            // Any exception, including one from GetApi or from opening the session, is turned into
            // a false result. The out parameters are then set from the exception.
            try
            {
                IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
                IXFaxMessageService msgService = faxApi.GetMessageService();

                _sessionToken = faxApi.GetUserSessionToken();

                using (IDbSession dbSession = faxApi.CreateDbSession())
                {
                    // The PDF and TIFF variants pass the same arguments except the first flag:
                    // true here and false in GetTiffDocuments. The returned count becomes
                    // documentCount.
                    documentCount = msgService.BundleDeliveryDocuments(_sessionToken, dbSession, deliveryIds, true, true, false, outputStream);
                }

                errorMessage = "Documents exported successfully.";
                return true;
            }
            catch(Exception ex)
            {
                // Both out parameters must be assigned on this path too. documentCount is reset to
                // 0 even if some output was already written to outputStream.
                documentCount = 0;
                errorMessage = ex.Message;
                return false;
            }
        }

        // Bundles documents in TIFF format
        public bool GetTiffDocuments(IList deliveryIds, Stream outputStream, out int documentCount, out string errorMessage)
        {
            try
            {
                IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
                IXFaxMessageService msgService = faxApi.GetMessageService();

                _sessionToken = faxApi.GetUserSessionToken();

                using (IDbSession dbSession = faxApi.CreateDbSession())
                {
                    documentCount = msgService.BundleDeliveryDocuments(_sessionToken, dbSession, deliveryIds, false, true, false, outputStream);
                }

                errorMessage = "Documents exported successfully.";
                return true;
            }
            catch (Exception ex)
            {
                documentCount = 0;
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Creates a new MemoryStream, fills it with the delivery's document and hands it to the
        /// caller, who then owns and disposes it. The return value is the byte count reported by
        /// GetDeliveryDocument. If that call throws, outputStream is already assigned and the
        /// exception propagates.
        /// </summary>
        public long WriteFaxDocument(string deliveryId, out Stream outputStream)
        {
            IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
            IXFaxMessageService msgService = faxApi.GetMessageService();

            _sessionToken = faxApi.GetUserSessionToken();

            outputStream = new MemoryStream();
            long writeByteCount = 0;

            using (IDbSession dbSession = faxApi.CreateDbSession())
            {
                writeByteCount = msgService.GetDeliveryDocument(_sessionToken, dbSession, deliveryId, false, true, outputStream);
            }
            // Rewinds the stream so the caller reads from the first byte. Left at the end, a read
            // would return nothing.
            outputStream.Position = 0;

            return writeByteCount;
        }

        /// <summary>
        /// Returns the new message id and a confirmation in ErrorMessage on success. On failure it
        /// returns an empty string and puts the text of ErrorException.Message in ErrorMessage.
        /// Exceptions thrown by SendFax itself are not caught.
        /// </summary>
        public string SendFax(XmlDocument xmlPayload, IList documentStreamList, out string ErrorMessage)
        {
            IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
            IXFaxMessageService msgService = faxApi.GetMessageService();

            _sessionToken = faxApi.GetUserSessionToken();

            IXFaxApiSendFaxResult outputResult = msgService.SendFax(_sessionToken, xmlPayload, documentStreamList);

            if (((IXFaxApiResult)outputResult).IsSuccess)
            {
                ErrorMessage = "Message sent/saved.  New message id = " + outputResult.MessageId;
                return outputResult.MessageId;
            }
            else
            {
                ErrorMessage = ((IXFaxApiResult)outputResult).ErrorException.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Flattens image URLs across deliveries, then documents, then zero-based pages. For two
        /// deliveries whose documents have 3 and 2 pages, five URLs come back in that order. A
        /// document with PageCount 0 adds none, and each delivery costs one GetDocumentXml call.
        /// </summary>
        public IList<string> GetAllDocumentImages(IList<string> deliveryIds, int imageWidth, int imageHeight, int imageRotation)
        {
            List<string> urlList = new List<string>();
            IList<FaxDocument> docList;

            foreach (string deliveryId in deliveryIds)
            {
                docList = GetFaxDocuments(deliveryId);
                foreach (FaxDocument doc in docList)
                {
                    for (int i = 0; i < doc.PageCount; i++)
                    {
                        urlList.Add(GetImageUrl(doc.FilePath, i, imageWidth, imageHeight, imageRotation));
                    }
                }
            }

            return urlList;
        }

        /// <summary>
        /// A token of the wrong type raises InvalidCastException, which is rethrown as
        /// ApplicationException carrying only its message. A null argument casts fine and stores
        /// null.
        /// </summary>
        public void SetSession(object sessionToken)
        {
            try
            {
                _sessionToken = (IXSessionToken)sessionToken;
            }
            catch(Exception ex)
            {
                throw new ApplicationException("Error in SetSession: " + ex.Message);
            }
        }

        #region IXfaxServerApiProvider Members


        /// <summary>
        /// Authenticates with the supplied credentials and, on success, registers the session
        /// against the HTTP context and copies the user's fields, including the password read
        /// through IXUserCredentials, into a new UserData. On failure it returns null and reports
        /// ExtendedInfo in loginMessage. httpContext must be an HttpContext or null, or the cast
        /// throws.
        /// </summary>
        public UserData LoginUser(string userName, string passWord, object httpContext, out string loginMessage)
        {
            IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
            IXFaxSecurityService securityService = faxApi.GetSecurityService();
            IDbSession dbSession = null;

            try
            {
                // The session is opened inside try so that the finally block also runs when
                // authentication throws.
                dbSession = faxApi.CreateDbSession();

                IXFaxApiResult outputResult;
                IXUser user = securityService.AuthenticateUser(dbSession, userName, passWord, out outputResult);

                if (outputResult.IsSuccess)
                {
                    securityService.RegisterUserSession(dbSession, user, (HttpContext)httpContext);   // result is discarded

                    UserData userData = new UserData();
                    userData.displayName = user.displayName;
                    userData.email = user.email;
                    userData.firstName = user.firstName;
                    userData.lastName = user.lastName;
                    userData.logonName = user.logonName;
                    userData.password = ((IXUserCredentials)user).password;
                    userData.userId = user.userId;

                    loginMessage = userData.displayName + " logged in.";
                    return userData;
                }
                else
                {
                    loginMessage = "Error logging in.  Info: " + outputResult.ExtendedInfo;
                    return null;
                }
            }
            finally
            {
                // dbSession is still null if CreateDbSession threw, so there is nothing to close.
                // Errors while closing are swallowed so they don't replace the method's return
                // value or its original exception.
                if (dbSession != null)
                {
                    try
                    {
                        dbSession.closeSessionSafe();
                    }
                    catch
                    {
						//Consume exception
                    }
                }
            }
        }

        #endregion

		#region IXfaxServerApiProvider Members


		/// <summary>
		/// Copies fifteen layout, font, logo and text settings from the request onto a new
		/// signature spec. It then signs one page of pInputFilePath at pInputPageIndex and reports
		/// the outcome through errorMessage.
		/// </summary>
		public bool SignDocument(SignPageRequest signPageRequest, out string errorMessage)
		{
			IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
			IXFaxImagingSignatureService sigService = faxApi.GetImagingSignatureService();

			bool returnValue = false;
			IXFaxApiResult outputResult;

			IXFaxSignatureSpec sigSpec = sigService.CreateSignatureSpec();
			
			sigSpec.CanvasHeight = signPageRequest.pCanvasHeight;
			sigSpec.CanvasWidth = signPageRequest.pCanvasWidth;
			sigSpec.EnableTrace = signPageRequest.pEnableTrace;
			sigSpec.FontBoldSetting = signPageRequest.pFontBoldSetting;
			sigSpec.FontItalicSetting = signPageRequest.pFontItalicSetting;
			sigSpec.FontName = signPageRequest.pFontName;
			sigSpec.FontUnderlineSetting = signPageRequest.pFontUnderlineSetting;
			sigSpec.LocationHeight = signPageRequest.pLocationHeight;
			sigSpec.LocationWidth = signPageRequest.pLocationWidth;
			sigSpec.LocationX = signPageRequest.pLocationX;
			sigSpec.LocationY = signPageRequest.pLocationY;
			sigSpec.SecurityLogoFilePath = signPageRequest.pSecurityLogoFilePath;
			sigSpec.SecurityLogoPageIndex = signPageRequest.pSecurityLogoPageIndex;
			sigSpec.SignatureText = signPageRequest.pSignatureText;
			sigSpec.TransparencyFlag = signPageRequest.pTransparencyFlag;

			// A non-null pOutputFileStream selects the stream overload, and pOutputFilePath is
			// then ignored. Otherwise the signed page goes to pOutputFilePath.
			if (signPageRequest.pOutputFileStream == null)
			{
				returnValue = sigService.SignPage(signPageRequest.pOutputFilePath, signPageRequest.pInputFilePath, signPageRequest.pInputPageIndex, sigSpec, out outputResult);
			}
			else
			{
				returnValue = sigService.SignPage(signPageRequest.pOutputFileStream, signPageRequest.pInputFilePath, signPageRequest.pInputPageIndex, sigSpec, out outputResult);
			}

			if (returnValue)
			{
				errorMessage = "Document signed.";
				return true;
			}
			else
			{
				// Built from outputResult as filled by the SignPage call that was chosen above.
				errorMessage = "Error signing document: " + outputResult.Info + "...  Extended Info: " + outputResult.ExtendedInfo;
				return false;
			}

		}

		/// <summary>
		/// Bundles all TIFF paths of the delivery into outputStream and returns the count that
		/// BundleTiffFiles gives back. The cast to the non-generic IList succeeds because
		/// GetDocumentPaths returns a List&lt;string&gt;. A delivery without documents passes an
		/// empty list.
		/// </summary>
		public int GetTiffImage(string deliveryId, System.IO.Stream outputStream)
		{
			IList<string> documentPaths = GetDocumentPaths(deliveryId);

			// need to output image to the client
			IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
			IXFaxImagingService imageService = faxApi.GetImagingService();

			return imageService.BundleTiffFiles((IList)documentPaths, false, false, outputStream);
		}   // GetTiffImage()

        /// <summary>
        /// ReleaseHold and DeleteMessage differ only in the action string sent to
        /// ExecuteMessageAction. An empty string is passed as the last argument. Any exception
        /// becomes a false result with its message in errorMessage.
        /// </summary>
        public bool ReleaseHold(string messageId, string userId, out string errorMessage)
        {
            try
            {
                IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
                IXFaxMessageService msgService = faxApi.GetMessageService();

                _sessionToken = faxApi.GetUserSessionToken();

                msgService.ExecuteMessageAction(_sessionToken, userId, messageId, "MSG.ACTION.RELEASE", string.Empty);

                errorMessage = "Hold released on messageid " + messageId + ".";
                return true;
            }
            catch(Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        public bool DeleteMessage(string messageId, string userId, out string errorMessage)
        {
            try
            {
                IXFaxServerApi faxApi = XFaxServerApiContext.GetApi();
                IXFaxMessageService msgService = faxApi.GetMessageService();

                _sessionToken = faxApi.GetUserSessionToken();

                msgService.ExecuteMessageAction(_sessionToken, userId, messageId, "MSG.ACTION.PERMANENTDELETE", string.Empty);

                errorMessage = "Message with messageid " + messageId + " was deleted.";
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        #endregion
    }
}
