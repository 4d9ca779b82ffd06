/*
 * Wraps a set of HTTP form-post endpoints in one session object that holds a base address, the
 * credentials and the outcome of the last call. The constructor builds each endpoint address from
 * the base and at once posts a logon check. Each public operation writes its own form fields into
 * a fresh MemoryStream, or uses a request's stream for sends, and hands it to httpPost or an
 * httpDownload overload. Those add the credentials and output settings and perform the request.
 * httpPost parses the plain-text reply into mxResult and the mxWebResponse collection, which the
 * list and info queries then read; downloads only record success or the transport code. When
 * exceptions are enabled, a nonzero code is thrown as XmsException instead of only being stored.
 */
using System;
using System.IO;

using galrania.xfiles;
using static welsarix.sdk.udt.XMS;

namespace welsarix.sdk.api {

	internal class XmsSession : welsarix.sdk.api.IXmsSession {

		/// <summary>
		/// Code of the most recent call. It comes from the parsed webservice_resultcode line, from
		/// the transport code when the request itself failed, or from a successful download.
		/// Because the constructor already posts a logon check, it is set before any public call.
		/// </summary>
		public int ResultCode {
			get { return mxResult.nCode; }
		}

		/// <summary>
		/// Text of the most recent webservice_resultinfo line. Some operations use it as their
		/// payload: xaMessageSend returns it and xaFolderVerify tests it against "0".
		/// </summary>
		public string ResultInfo {
			get { return mxResult.sInfo; }
		}

		public string ResultInfoEx {
			get { return mxResult.sInfoEx; }
		}

		/// <summary>
		/// When true, any nonzero transport or service code is thrown as XmsException after being
		/// stored in mxResult. When false, callers must read ResultCode themselves.
		/// </summary>
		private bool mbUseExceptions = false;

		/// <summary>
		/// Base address that init joins to each endpoint name with a "/" separator. A base that
		/// already ends in "/" therefore produces a doubled slash.
		/// </summary>
		private string msWebService = "";
		private string msUsername = "";
		private string msPassword = "";

		/// <summary>
		/// Full endpoint addresses, filled in once by init from msWebService. Until then they are
		/// empty.
		/// </summary>
		private string XADOCUMENTDOWNLOAD = "";
		private string XAFOLDERCREATE = "";
		private string XAFOLDERDELETE = "";
		private string XAFOLDERDELETEALL = "";
		private string XAFOLDERVERIFY = "";
		private string XALOGONVERIFY = "";
		private string XAMESSAGECANCEL = "";
		private string XAMESSAGESEND = "";
		private string XAMESSAGEDELETE = "";
		private string XAMESSAGEHOLD = "";
		private string XAMESSAGERELEASE = "";
		private string XAMESSAGERESCHEDULE = "";
		private string XQDELIVERYINFO = "";
		private string XQDELIVERYINFOEX = "";
		private string XQFOLDERLIST = "";
		private string XQMESSAGEINFO = "";
		private string XQMESSAGEINFOEX = "";
		private string XQMESSAGELIST = "";
		private string XUMESSAGEFOLDER = "";
		private string XUMESSAGEPROCESSED = "";
		private string XUMESSAGETRACKINGKEY = "";

		/// <summary>
		/// Outcome of the latest call, shared by every operation on this instance. Each call's
		/// outcome replaces the previous one, so results must be read before the next call.
		/// </summary>
		private welsarix.sdk.udt.XMS.RESULT mxResult = new welsarix.sdk.udt.XMS.RESULT();
		/// <summary>
		/// Tag/value pairs from the last parsed reply. Tags are lowercased and trimmed. Only
		/// httpPost clears and refills this collection; download calls leave it unchanged.
		/// </summary>
		private System.Collections.Specialized.NameValueCollection mxWebResponse = new System.Collections.Specialized.NameValueCollection();
		private string msWebResponse = "";
		/// <summary>
		/// Starts at RC.ERROR and is overwritten by every httpPost or httpDownload call with the
		/// code XNet returns. Zero means the transport succeeded.
		/// </summary>
		private int mnWebResultCode = RC.ERROR;

		internal XmsSession(
				string sWebService,
				string sUsername,
				string sPassword,
				bool bUseExceptions ) {
			// The fields must be set before init runs, because init reads msWebService to build
			// addresses and the logon post reads the credentials and the exception flag.
			// Construction therefore performs a network call and can throw XmsException when
			// exceptions are enabled.
			mbUseExceptions = bUseExceptions;
			msWebService = sWebService;
			msUsername = sUsername;
			msPassword = sPassword;
			init();
		}

		private void init() {
			// The logon check sends no fields of its own; httpPost adds the credentials and output
			// settings to this empty stream.
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			// Each address is the base string followed by "/" and the endpoint page name. For
			// example, a base of "B" gives "B/xaDocumentDownload.aspx".
			this.XADOCUMENTDOWNLOAD = msWebService + "/xaDocumentDownload.aspx";
			this.XAFOLDERCREATE = msWebService + "/xaFolderCreate.aspx";
			this.XAFOLDERDELETE = msWebService + "/xaFolderDelete.aspx";
			this.XAFOLDERDELETEALL = msWebService + "/xaFolderDeleteAll.aspx";
			this.XAFOLDERVERIFY = msWebService + "/xaFolderVerify.aspx";
			this.XALOGONVERIFY = msWebService + "/xaLogonVerify.aspx";
			this.XAMESSAGECANCEL = msWebService + "/xaMessageCancel.aspx";
			this.XAMESSAGESEND = msWebService + "/xaMessageSend.aspx";
			this.XAMESSAGEDELETE = msWebService + "/xaMessageDelete.aspx";
			this.XAMESSAGEHOLD = msWebService + "/xaMessageHold.aspx";
			this.XAMESSAGERELEASE = msWebService + "/xaMessageRelease.aspx";
			this.XAMESSAGERESCHEDULE = msWebService + "/xaMessageReschedule.aspx";
			this.XQDELIVERYINFO = msWebService + "/xqDeliveryInfo.aspx";
			this.XQDELIVERYINFOEX = msWebService + "/xqDeliveryInfoEx.aspx";
			this.XQFOLDERLIST = msWebService + "/xqFolderList.aspx";
			this.XQMESSAGEINFO = msWebService + "/xqMessageInfo.aspx";
			this.XQMESSAGEINFOEX = msWebService + "/xqMessageInfoEx.aspx";
			this.XQMESSAGELIST = msWebService + "/xqMessageList.aspx";
			this.XUMESSAGEFOLDER = msWebService + "/xuMessageFolder.aspx";
			this.XUMESSAGEPROCESSED = msWebService + "/xuMessageProcessed.aspx";
			this.XUMESSAGETRACKINGKEY = msWebService + "/xuMessageTrackingKey.aspx";
			// Verifies the credentials right away, so a new session's ResultCode already reflects
			// whether logon worked.
			httpPost( xPostStream, XALOGONVERIFY );
		}


		/// <summary>
		/// Shared path for every non-download operation. It appends the credentials and
		/// output-format fields after whatever fields the caller already wrote, sends the stream to
		/// sTargetUrl, and on transport success parses the text reply. The fields are appended to
		/// the stream passed in, so posting the same stream twice adds them a second time.
		/// </summary>
		private void httpPost(
				System.IO.MemoryStream xPostStream,
				string sTargetUrl ) {
			galrania.xfiles.XNet.httpAddField( xPostStream, "xUsername", msUsername );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xPassword", msPassword );

			// The field names are sent exactly as written; the server matches them by name, so
			// they must keep this spelling.
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutptuFormat", "RAW" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeCR", "" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeLF", " " );

			msWebResponse = "";
			mnWebResultCode = galrania.xfiles.XNet.httpPost( sTargetUrl, xPostStream, out msWebResponse );
			// A nonzero transport code means no reply text is parsed. The code is stored with a
			// fixed message, and mxWebResponse keeps whatever it held before.
			if (mnWebResultCode != 0 ) {
				mxResult.update( mnWebResultCode, "httpPost failed" );
				if (mbUseExceptions == true ) throw new XmsException( mnWebResultCode, "httpPost failed" );
			}
			else httpProcessResults();
		}

		/// <summary>
		/// Downloads the reply body into a file. The reply is not parsed as tag/value lines, so
		/// success only means the transport returned zero, and mxResult is set to code 0.
		/// </summary>
		private void httpDownload(
				System.IO.MemoryStream xPostStream,
				string sTargetUrl,
				string sOutputFile ) {
			galrania.xfiles.XNet.httpAddField( xPostStream, "xUsername", msUsername );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xPassword", msPassword );

			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutptuFormat", "RAW" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeCR", "" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeLF", " " );

			// Removes any earlier file first, so after a failed download no stale file from a
			// previous run remains at that path. File.Delete does not treat a missing file as an
			// error.
			System.IO.File.Delete( sOutputFile );
			mnWebResultCode = galrania.xfiles.XNet.httpDownload( sTargetUrl, xPostStream, sOutputFile );
			if (mnWebResultCode != 0 ) {
				mxResult.update( mnWebResultCode, "httpDownload failed" );
				if (mbUseExceptions == true ) throw new XmsException( mnWebResultCode, "httpDownload failed" );
			}
			else mxResult.update( 0 );
		}

		/// <summary>
		/// Same download path, but the reply body comes back as a byte array and the result is
		/// recorded in mxResult.
		/// </summary>
		private void httpDownload(
				System.IO.MemoryStream xPostStream,
				string sTargetUrl,
				out byte[] xOutputData ) {

			// The out parameter holds an empty array until XNet.httpDownload assigns the
			// downloaded bytes.
			xOutputData = new byte[0];
			galrania.xfiles.XNet.httpAddField( xPostStream, "xUsername", msUsername );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xPassword", msPassword );

			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutptuFormat", "RAW" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeCR", "" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeLF", " " );

			mnWebResultCode = galrania.xfiles.XNet.httpDownload( sTargetUrl, xPostStream, out xOutputData );
			if (mnWebResultCode != 0 ) {
				mxResult.update( mnWebResultCode, "httpDownload failed" );
				if (mbUseExceptions == true ) throw new XmsException( mnWebResultCode, "httpDownload failed" );
			}
			else mxResult.update( 0 );
		}

		/// <summary>
		/// Same download path, writing the reply body into a stream the caller owns. The caller
		/// opens and closes it; this method neither creates nor disposes it.
		/// </summary>
		private void httpDownload(
				System.IO.MemoryStream xPostStream,
				string sTargetUrl,
				System.IO.Stream xOutputStream ) {
			galrania.xfiles.XNet.httpAddField( xPostStream, "xUsername", msUsername );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xPassword", msPassword );

			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutptuFormat", "RAW" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeCR", "" );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xOutputEscapeLF", " " );

			mnWebResultCode = galrania.xfiles.XNet.httpDownload( sTargetUrl, xPostStream, xOutputStream );
			if (mnWebResultCode != 0 ) {
				mxResult.update( mnWebResultCode, "httpDownload failed" );
				if (mbUseExceptions == true ) throw new XmsException( mnWebResultCode, "httpDownload failed" );
			}
			else mxResult.update( 0 );
		}

		/// <summary>
		/// Turns the reply text into results one line at a time. For example, the lines
		/// "webservice_resultcode=0", "webservice_resultinfo=X" and "data_0=Inbox" give nCode 0,
		/// sInfo "X" and mxWebResponse["data_0"] = "Inbox".
		/// </summary>
		private void httpProcessResults() {
			System.IO.StringReader xReader = new System.IO.StringReader( msWebResponse );

			// Both result holders are reset before parsing, so nothing from an earlier reply
			// survives a successful post.
			mxResult.init();
			mxWebResponse.Clear();

			// This nonzero starting code stays in place unless the reply contains a
			// webservice_resultcode line. A reply without one is therefore treated as a failure
			// and throws when exceptions are on.
			mxResult.nCode = 8001;
			string sLine = "";
			string sTag = "";
			string sValue = "";

			while ( ( sLine = xReader.ReadLine() ) != null ) {
				sTag = XString.ssBefore( sLine, "=", true );
				sValue = XString.ssAfter( sLine, "=", true );
				// A line with nothing after the separator still yields an empty value rather than
				// null. Lines without a usable tag are skipped.
				if (sValue == null) sValue = "";
				if (sTag == null ) continue;
				if (sTag.Length < 1 ) continue;
				// Tags are compared and stored in lowercase with surrounding spaces removed, so
				// "Data_0 " and "data_0" end up as the same key. Values are kept untrimmed.
				sTag = sTag.ToLower();
				sTag = sTag.Trim();
				// Lines whose tag is a pre-formatting marker carry no data and are ignored.
				if (sTag == "<pre>") continue;
				if (sTag == "</pre>") continue;

				switch( sTag ) {
					case "webservice_resultcode":
						mxResult.nCode = XString.toInt( sValue );
						continue;
					case "webservice_resultinfo":
						mxResult.sInfo = sValue;
						continue;
					case "webservice_resultextendedinfo":
						mxResult.sInfoEx = sValue;
						continue;
					case "webservice_worktimemillis":
						mxResult.nWorktime = XString.toInt( sValue );
						continue;
					case "webservice_requesttime":
						continue;
					// Debug lines from the service are echoed to standard output instead of being
					// stored.
					case "debug":
						System.Console.Out.WriteLine( sValue );
						continue;
					default:
						// Every other tag is kept for later reads. If a tag repeats, the
						// NameValueCollection indexer replaces the value, so the last occurrence
						// wins.
						mxWebResponse[ sTag ] = sValue;
						continue;
				}
			}

			// The exception check runs only after the whole reply is parsed, so mxResult and
			// mxWebResponse are complete even when an exception follows.
			if (mbUseExceptions == false ) return;
			if (mxResult.nCode == 0 ) return;
			throw new welsarix.sdk.api.XmsException( mxResult.nCode, mxResult.sInfo );
		}

		/// <summary>
		/// Collects the values stored under sContext_0, sContext_1 and so on into an array,
		/// skipping empty or absent entries. The first pass counts matches to size the array
		/// exactly; the second pass fills it in the same order.
		/// </summary>
		private string[] httpParseList( string sContext ) {
			string sKey = "";
			string sValue = "";
			int nCount = 0;

			if (XString.isEmpty( sContext ) ) return new string[0];

			// Indexes are probed only from 0 up to the total number of stored entries minus one.
			// For example, with keys data_0, data_2 and one other tag, Count is 3, so indexes 0 to
			// 2 are tried and two values come back. If data_5 were the only entry, Count would be
			// 1, only data_0 would be tried, and the result would be empty.
			for( int i = 0; i < mxWebResponse.Count; i++ ) {
				sKey = sContext + "_" + i;
				sValue = mxWebResponse[ sKey ];

				if (XString.isEmpty( sValue ) ) continue;
				nCount++;
			}

			string[] sList = new string[ nCount ];
			nCount = 0;
			for( int i = 0; i < mxWebResponse.Count; i++ ) {
				sKey = sContext + "_" + i;
				sValue = mxWebResponse[ sKey ];

				if (XString.isEmpty( sValue ) ) continue;
				sList[ nCount++ ] = sValue;
			}
			return sList;
		}



		/// <summary>
		/// Document downloads identified by message id plus delivery number. This overload and the
		/// next two differ only in where the body goes: a file, a byte array or a caller's stream.
		/// </summary>
		public void xaDocumentDownload(
				string sMessageId,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				string sOutputFile ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, sOutputFile );
		}
		public void xaDocumentDownload(
				string sMessageId,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				out byte[] xOutputData ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, out xOutputData );
		}
		public void xaDocumentDownload(
				string sMessageId,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				Stream xOutputStream ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, xOutputStream );
		}

		/// <summary>
		/// The same three output forms, but the message is identified by number and sent as
		/// xMessageNumber instead of xMessageId.
		/// </summary>
		public void xaDocumentDownload(
				int nMessageNumber,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				string sOutputFile ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, sOutputFile );
		}
		public void xaDocumentDownload(
				int nMessageNumber,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				out byte[] xOutputData ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, out xOutputData );
		}
		public void xaDocumentDownload(
				int nMessageNumber,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				Stream xOutputStream ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, xOutputStream );
		}

		/// <summary>
		/// These variants identify the delivery by its own id alone, so no message or delivery
		/// number field is sent.
		/// </summary>
		public void xaDocumentDownload(
				string sDeliveryId,
				string sDownloadType,
				int nStartPageIndex,
				string sOutputFile ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, sOutputFile );
		}
		public void xaDocumentDownload(
				string sDeliveryId,
				string sDownloadType,
				int nStartPageIndex,
				out byte[] xOutputData ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, out xOutputData );
		}
		public void xaDocumentDownload(
				string sDeliveryId,
				string sDownloadType,
				int nStartPageIndex,
				Stream xOutputStream) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, xOutputStream );
		}



		/// <summary>
		/// From here the overloads repeat the nine combinations above and add an xExcludePageIndex
		/// field after xStartPageIndex.
		/// </summary>
		public void xaDocumentDownload(
				string sMessageId,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				string sOutputFile ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, sOutputFile );
		}
		public void xaDocumentDownload(
				string sMessageId,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				out byte[] xOutputData ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, out xOutputData );
		}
		public void xaDocumentDownload(
				string sMessageId,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				Stream xOutputStream ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, xOutputStream );
		}

		/// <summary>
		/// Excluding variants identified by message number plus delivery number.
		/// </summary>
		public void xaDocumentDownload(
				int nMessageNumber,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				string sOutputFile ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, sOutputFile );
		}
		public void xaDocumentDownload(
				int nMessageNumber,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				out byte[] xOutputData ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, out xOutputData );
		}
		public void xaDocumentDownload(
				int nMessageNumber,
				int nDeliveryNumber,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				Stream xOutputStream ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, xOutputStream );
		}

		/// <summary>
		/// Excluding variants identified by delivery id alone.
		/// </summary>
		public void xaDocumentDownload(
				string sDeliveryId,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				string sOutputFile ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, sOutputFile );
		}
		public void xaDocumentDownload(
				string sDeliveryId,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				out byte[] xOutputData ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, out xOutputData );
		}
		public void xaDocumentDownload(
				string sDeliveryId,
				string sDownloadType,
				int nStartPageIndex,
				int nExcludePageIndex,
				Stream xOutputStream ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDownloadType", sDownloadType );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartPageIndex", nStartPageIndex );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xExcludePageIndex", nExcludePageIndex );
			httpDownload( xPostStream, XADOCUMENTDOWNLOAD, xOutputStream );
		}

		/// <summary>
		/// The shorter overloads pass empty strings for the missing header values and 10 as the
		/// priority. All of them end in the five-argument form.
		/// </summary>
		public welsarix.sdk.api.IXmsRequest xaMessageCreate() {
			return xaMessageCreate("","","","",10);
		}

		public welsarix.sdk.api.IXmsRequest xaMessageCreate( string sSubject ) {
			return xaMessageCreate(sSubject,"","","",10);
		}

		public welsarix.sdk.api.IXmsRequest xaMessageCreate( string sSubject, string sNotes ) {
			return xaMessageCreate(sSubject,sNotes,"","",10);
		}

		public welsarix.sdk.api.IXmsRequest xaMessageCreate( string sSubject, string sNotes, string sTrackingKey ) {
			return xaMessageCreate(sSubject,sNotes,sTrackingKey,"",10);
		}

		public welsarix.sdk.api.IXmsRequest xaMessageCreate( string sSubject, string sNotes, string sTrackingKey, string sScheduleDateTime ) {
			return xaMessageCreate(sSubject,sNotes,sTrackingKey,sScheduleDateTime,10);
		}

		/// <summary>
		/// Only builds the request object locally; nothing is sent until the request is passed to
		/// xaMessageSend.
		/// </summary>
		public welsarix.sdk.api.IXmsRequest xaMessageCreate( string sSubject, string sNotes, string sTrackingKey, string sScheduleDateTime, int nPriority ) {
			welsarix.sdk.api.XmsRequest xRequest = new welsarix.sdk.api.XmsRequest();
			xRequest.setHeaderInfo( sSubject, sNotes, sTrackingKey, sScheduleDateTime, nPriority );
			return xRequest;
		}

		public string xaMessageSend(
				welsarix.sdk.api.IXmsRequest xRequest ) {
			// Posts the request's own stream, so the credentials and output fields are appended to
			// whatever the request already wrote.
			httpPost( xRequest.DataStream, XAMESSAGESEND );
			// On success the service's result info is returned as the send's result. On a nonzero
			// code the method returns an empty string; when exceptions are enabled, httpPost has
			// already thrown by then.
			if (mxResult.nCode != 0 ) return "";
			return mxResult.sInfo;
		}

		public void xaFolderCreate(
				string sFolderName ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			httpPost( xPostStream, XAFOLDERCREATE );
		}

		public void xaFolderDelete(
				string sFolderName ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			httpPost( xPostStream, XAFOLDERDELETE );
		}

		/// <summary>
		/// Sends only the credentials and output fields, since this endpoint takes no folder name.
		/// </summary>
		public void xaFolderDeleteAll() {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			httpPost( xPostStream, XAFOLDERDELETEALL );
		}

		/// <summary>
		/// Answers false when the call failed or when the result info is exactly "0". Any other
		/// info, including an empty string, counts as true.
		/// </summary>
		public bool xaFolderVerify(
				string sFolderName ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			httpPost( xPostStream, XAFOLDERVERIFY );
			if (mxResult.nCode != 0 ) return false;
			if (mxResult.sInfo == "0" ) return false;
			return true;
		}

		/// <summary>
		/// Message actions come in pairs: one sends xMessageId and the other sends xMessageNumber
		/// to the same endpoint. Their results are read from ResultCode and ResultInfo.
		/// </summary>
		public void xaMessageCancel(
				string sMessageId ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			httpPost( xPostStream, XAMESSAGECANCEL );
		}

		public void xaMessageCancel(
				int nMessageNumber ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			httpPost( xPostStream, XAMESSAGECANCEL );
		}

		public void xaMessageHold(
				string sMessageId ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			httpPost( xPostStream, XAMESSAGEHOLD );
		}

		public void xaMessageHold(
				int nMessageNumber ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			httpPost( xPostStream, XAMESSAGEHOLD );
		}

		public void xaMessageRelease(
				string sMessageId ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			httpPost( xPostStream, XAMESSAGERELEASE );
		}

		public void xaMessageRelease(
				int nMessageNumber ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			httpPost( xPostStream, XAMESSAGERELEASE );
		}

		/// <summary>
		/// The new date and time is passed through as text; its format is whatever the service
		/// accepts.
		/// </summary>
		public void xaMessageReschedule(
				string sMessageId,
				string sNewDateTime ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xNewDateTime", sNewDateTime );
			httpPost( xPostStream, XAMESSAGERESCHEDULE );
		}

		public void xaMessageReschedule(
				int nMessageNumber,
				string sNewDateTime ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xNewDateTime", sNewDateTime );
			httpPost( xPostStream, XAMESSAGERESCHEDULE );
		}

		/// <summary>
		/// bPermanent is written as a form field by XNet.httpAddField, and how it renders a bool is
		/// decided there.
		/// </summary>
		public void xaMessageDelete(
				string sMessageId,
				bool bPermanent ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xPermanent", bPermanent );
			httpPost( xPostStream, XAMESSAGEDELETE );
		}

		public void xaMessageDelete(
				int nMessageNumber,
				bool bPermanent ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xPermanent", bPermanent );
			httpPost( xPostStream, XAMESSAGEDELETE );
		}

		/// <summary>
		/// Builds the message from mxWebResponse as it stands after this post. The object is built
		/// even when the call failed and exceptions are off, so callers should check ResultCode
		/// first.
		/// </summary>
		public welsarix.sdk.api.IXmsMessage xqMessageInfo(
				string sMessageId ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			httpPost( xPostStream, XQMESSAGEINFO );
			return new welsarix.sdk.api.XmsMessage( mxWebResponse );
		}

		public welsarix.sdk.api.IXmsMessage xqMessageInfo(
				int nMessageNumber ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			httpPost( xPostStream, XQMESSAGEINFO );
			return new welsarix.sdk.api.XmsMessage( mxWebResponse );
		}

		/// <summary>
		/// Delivery lookups can use a delivery id, a message id with a delivery number, or a
		/// message number with a delivery number. All three read the same endpoint's reply.
		/// </summary>
		public welsarix.sdk.api.IXmsDelivery xqDeliveryInfo(
				string sDeliveryId ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryId", sDeliveryId );
			httpPost( xPostStream, XQDELIVERYINFO );
			return new welsarix.sdk.api.XmsDelivery( mxWebResponse );
		}

		public welsarix.sdk.api.IXmsDelivery xqDeliveryInfo(
				string sMessageId,
				int nDeliveryNumber ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			httpPost( xPostStream, XQDELIVERYINFO );
			return new welsarix.sdk.api.XmsDelivery( mxWebResponse );
		}

		public welsarix.sdk.api.IXmsDelivery xqDeliveryInfo(
				int nMessageNumber,
				int nDeliveryNumber ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xDeliveryNumber", nDeliveryNumber );
			httpPost( xPostStream, XQDELIVERYINFO );
			return new welsarix.sdk.api.XmsDelivery( mxWebResponse );
		}

		/// <summary>
		/// This form sends empty start and end dates and no xProcessedFlag field at all. Leaving
		/// the field out is different from sending false.
		/// </summary>
		public string[] xqMessageList(
				string sFolderName,
				bool bIsSystemFolder,
				bool bSortDescending,
				int nMaxResults) {
			return xqMessageList( sFolderName, bIsSystemFolder, "", "", bSortDescending, nMaxResults );
		}

		/// <summary>
		/// This form sends empty dates together with the processed filter.
		/// </summary>
		public string[] xqMessageList(
				string sFolderName,
				bool bIsSystemFolder,
				bool bProcessedFlag,
				bool bSortDescending,
				int nMaxResults) {
			return xqMessageList( sFolderName, bIsSystemFolder, "", "", bProcessedFlag, bSortDescending, nMaxResults );
		}

		public string[] xqMessageList(
				string sFolderName,
				bool bIsSystemFolder,
				string sStartDateTime,
				string sEndDateTime,
				bool bSortDescending,
				int nMaxResults) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xIsSystemFolder", bIsSystemFolder );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartDateTime", sStartDateTime );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xEndDateTime", sEndDateTime );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xSortDescending", bSortDescending );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMaxResults", nMaxResults );
			httpPost( xPostStream, XQMESSAGELIST );
			// On failure an empty array is returned instead of any partial list. On success the
			// entries stored under data_0, data_1 and so on are returned in index order.
			if (mxResult.nCode != 0 ) return new string[0];
			return httpParseList( "data" );
		}

		public string[] xqMessageList(
				string sFolderName,
				bool bIsSystemFolder,
				string sStartDateTime,
				string sEndDateTime,
				bool bProcessedFlag,
				bool bSortDescending,
				int nMaxResults) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xIsSystemFolder", bIsSystemFolder );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xStartDateTime", sStartDateTime );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xEndDateTime", sEndDateTime );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xProcessedFlag", bProcessedFlag );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xSortDescending", bSortDescending );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMaxResults", nMaxResults );
			httpPost( xPostStream, XQMESSAGELIST );
			if (mxResult.nCode != 0 ) return new string[0];
			return httpParseList( "data" );
		}

		/// <summary>
		/// Folder names come back in the same data_N entries that httpParseList reads for message
		/// lists.
		/// </summary>
		public string[] xqFolderList() {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			httpPost( xPostStream, XQFOLDERLIST );
			if (mxResult.nCode != 0 ) return new string[0];
			return httpParseList( "data" );
		}

		/// <summary>
		/// Sets the processed flag on one message, identified by id here and by number in the next
		/// overload.
		/// </summary>
		public void xuMessageProcessed(
				string sMessageId,
				bool bProcessedFlag ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xProcessedFlag", bProcessedFlag );
			httpPost( xPostStream, XUMESSAGEPROCESSED );
		}

		public void xuMessageProcessed(
				int nMessageNumber,
				bool bProcessedFlag ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xProcessedFlag", bProcessedFlag );
			httpPost( xPostStream, XUMESSAGEPROCESSED );
		}

		/// <summary>
		/// The three-argument forms also send xProcessedFlag, so a message can be moved and flagged
		/// in one post.
		/// </summary>
		public void xuMessageFolder(
				string sMessageId,
				string sFolderName ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			httpPost( xPostStream, XUMESSAGEFOLDER );
		}

		public void xuMessageFolder(
				string sMessageId,
				string sFolderName,
				bool bProcessedFlag ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xProcessedFlag", bProcessedFlag );
			httpPost( xPostStream, XUMESSAGEFOLDER );
		}

		public void xuMessageFolder(
				int nMessageNumber,
				string sFolderName ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			httpPost( xPostStream, XUMESSAGEFOLDER );
		}

		public void xuMessageFolder(
				int nMessageNumber,
				string sFolderName,
				bool bProcessedFlag ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xFolderName", sFolderName );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xProcessedFlag", bProcessedFlag );
			httpPost( xPostStream, XUMESSAGEFOLDER );
		}

		/// <summary>
		/// Replaces the tracking key of a message. The new key is sent as a plain text field
		/// alongside the message id or number.
		/// </summary>
		public void xuMessageTrackingKey(
				string sMessageId,
				string sTrackingKey ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageId", sMessageId );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xTrackingKey", sTrackingKey );
			httpPost( xPostStream, XUMESSAGETRACKINGKEY );
		}

		public void xuMessageTrackingKey(
				int nMessageNumber,
				string sTrackingKey ) {
			System.IO.MemoryStream xPostStream = new System.IO.MemoryStream();
			galrania.xfiles.XNet.httpAddField( xPostStream, "xMessageNumber", nMessageNumber );
			galrania.xfiles.XNet.httpAddField( xPostStream, "xTrackingKey", sTrackingKey );
			httpPost( xPostStream, XUMESSAGETRACKINGKEY );
		}
	}
}
