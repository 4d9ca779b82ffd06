/*
 * Builds multipart/form-data request bodies in a caller-owned MemoryStream and sends them by HTTP
 * POST, returning the reply as text, a file, a stream or a byte array. A caller appends parts with
 * httpAddField, httpAddFile or httpAddFileNull, each opening with the shared boundary, then calls
 * httpPost or an httpDownload overload, which appends the closing boundary, sets the content
 * length from the stream and uploads it. getResponse turns an HTTP error into a normal response,
 * so the senders return 0 for OK, the numeric status otherwise, and XRC.ERROR for missing
 * arguments. Sending the same stream again would append a second closing boundary.
 */
using System;
using System.IO;
using System.Net;

namespace galrania.xfiles {
  public class XNet {
    public static string BUILD        = "2004011501";
    /// <summary>
    /// Buffer size in bytes for the response copy loops.
    /// </summary>
    private const int CHUNK_SIZE      = 4096;
    /// <summary>
    /// Milliseconds for HttpWebRequest.Timeout: 300000 ms is five minutes.
    /// </summary>
    private const int HTTP_TIMEOUT    = 300000;
    /// <summary>
    /// A const may name one declared after it; this header carries the same boundary that separates
    /// the parts in the body.
    /// </summary>
    private const string MIME_CONTENT_TYPE     = "multipart/form-data; boundary="+MIME_BOUNDARY;
    private const string MIME_BOUNDARY         = "MIME-NEXT-PART-274F09F7DA394CEA8731A15EF62F0F5B";
    /// <summary>
    /// Each part opens with "--", the boundary and CRLF; MIME_BOUNDARY_END adds the trailing "--"
    /// that marks the last part.
    /// </summary>
    private const string MIME_BOUNDARY_BEGIN   = "--"+MIME_BOUNDARY+"\r\n";
    private const string MIME_BOUNDARY_END     = "--"+MIME_BOUNDARY+"--\r\n";
    private const string MIME_TEXTPLAIN        = "content-type: text/plain\r\n";
    private const string MIME_UNKNOWN          = "content-type: application/octet-stream\r\n";
    private const string CRLF                  = "\r\n";
    private const char   CR                    = '\r';
    private const char   LF                    = '\n';
    private const string QQ                    = "\"\"";
    private const char   Q                     = '\"';

    public static string httpFormatUrl( string sProtocol,
                                        string sServer,
                                        int    nPort,
                                        string sTarget ) {
      sProtocol = sProtocol.ToLower();

      string oUrl = sProtocol;
      oUrl += "://";
      oUrl += sServer;
      if ( ( nPort != 80 && sProtocol == "http" ) || ( nPort != 443 && sProtocol == "https" ) ) {
        oUrl += ":";
        oUrl += nPort;
      }
      // A null or empty target leaves the URL without a trailing slash.
      if ( sTarget == null ) return oUrl;
      if ( sTarget.Length < 1 ) return oUrl;
      oUrl += "/";
      oUrl += sTarget;
      return oUrl;
    }

    public static int copyToFile( HttpWebResponse xInputWebResponse, string sOutputFile ) {
      return copyToFile( xInputWebResponse, sOutputFile, CHUNK_SIZE );
    }

    /// <summary>
    /// Returns XRC.ERROR for a null response, otherwise 0. Reading stops at end of stream or once
    /// ContentLength bytes have arrived; a length of -1, meaning unknown, reads to the end.
    /// </summary>
    public static int copyToFile( HttpWebResponse xInputWebResponse, string sOutputFile, int nChunkSize ) {
      if ( xInputWebResponse == null ) return XRC.ERROR;

      // Create truncates an existing file, so no old bytes stay after a shorter reply; both
      // streams are closed however the copy ends.
      using ( BinaryReader brInput  = new BinaryReader( xInputWebResponse.GetResponseStream() ) )
      using ( BinaryWriter btOutput = new BinaryWriter( File.Open( sOutputFile, FileMode.Create ) ) ) {
        // With a chunk size of 0 the first Read returns 0, so the file is left empty.
        byte[] chunk   = new byte[nChunkSize];
        // ContentLength is -1 when the server sent no length, which the loop treats as
        // read-to-end.
        int nContLen   = (int) xInputWebResponse.ContentLength;
        int nProgress  = 0;

        while( true ) {
          int nRead = brInput.Read( chunk, 0, nChunkSize );
          if ( nRead < 1 ) { break; }
          btOutput.Write( chunk, 0, nRead );
          nProgress += nRead;
          // Stops at the declared length even if the stream has more: a length of 10000 with
          // 4096-byte chunks reads 4096, 8192, then 1808 bytes and stops at 10000.
          if ( nContLen >= 0 && nProgress >= nContLen ) { break; }
        }
        btOutput.Flush();
        btOutput.Close();
      }

      return 0;
    }

    public static int copyToStream( HttpWebResponse xInputWebResponse, Stream xOutputStream ) {
      return copyToStream( xInputWebResponse, xOutputStream, CHUNK_SIZE );
    }

    /// <summary>
    /// Same loop as copyToFile, but the output belongs to the caller: it is flushed and left open,
    /// and its position is left after the copied bytes.
    /// </summary>
    public static int copyToStream( HttpWebResponse xInputWebResponse, Stream xOutputStream, int nChunkSize ) {
      if ( xInputWebResponse == null ) return XRC.ERROR;

      BinaryReader brInput  = new BinaryReader( xInputWebResponse.GetResponseStream() );
      byte[] chunk   = new byte[nChunkSize];
      int nContLen   = (int) xInputWebResponse.ContentLength;
      int nProgress  = 0;

      while( true ) {
        int nRead = brInput.Read( chunk, 0, nChunkSize );
        if ( nRead < 1 ) { break; }
        xOutputStream.Write( chunk, 0, nRead );
        nProgress += nRead;
        if ( nContLen >= 0 && nProgress >= nContLen ) { break; }
      }
      xOutputStream.Flush();

      return 0;
    }

    /// <summary>
    /// A bool is sent as the text "1" or "0".
    /// </summary>
    public static int httpAddField( MemoryStream xPostStream, string sFieldName, bool bFieldData ) {
      if ( bFieldData == true ) {
        return httpAddField( xPostStream, sFieldName, "1" );
      } else {
        return httpAddField( xPostStream, sFieldName, "0" );
      }
    }

    public static int httpAddField( MemoryStream xPostStream, string sFieldName, int nFieldData ) {
      return httpAddField( xPostStream, sFieldName, nFieldData.ToString() );
    }

    /// <summary>
    /// Writes one text part: boundary line, content-disposition with the quoted field name, a
    /// text/plain header, a blank line, the data, then CRLF. Returns XRC.ERROR for a null stream or
    /// a name XString.isEmpty rejects; the data passes through XString.safeString first.
    /// </summary>
    public static int httpAddField( MemoryStream xPostStream, string sFieldName, string sFieldData ) {
      if ( xPostStream == null        ) return XRC.ERROR;
      if ( XString.isEmpty( sFieldName ) ) return XRC.ERROR;
      sFieldData = XString.safeString( sFieldData );

      string oDisposition = "";
      oDisposition = "content-disposition: form-data; name=" + XString.qq( sFieldName ) + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( MIME_TEXTPLAIN     , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      XString.copyToStream( sFieldData         , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// Copies xFieldData from its current position to its end, and labels the part text/plain
    /// whatever the bytes are.
    /// </summary>
    public static int httpAddField( MemoryStream xPostStream, string sFieldName, Stream xFieldData ) {
      if ( xPostStream == null        ) return XRC.ERROR;
      if ( xFieldData  == null        ) return XRC.ERROR;
      if ( XString.isEmpty( sFieldName ) ) return XRC.ERROR;

      string oDisposition = "";
      oDisposition = "content-disposition: form-data; name=" + XString.qq( sFieldName ) + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( MIME_TEXTPLAIN     , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      XStream.copy( xFieldData, xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// An empty array writes no data, leaving only the blank line and the closing CRLF for this
    /// part.
    /// </summary>
    public static int httpAddField( MemoryStream xPostStream, string sFieldName, byte[] xFieldData ) {
      if ( xPostStream == null        ) return XRC.ERROR;
      if ( xFieldData  == null        ) return XRC.ERROR;
      if ( XString.isEmpty( sFieldName ) ) return XRC.ERROR;

      string oDisposition = "";
      oDisposition = "content-disposition: form-data; name=" + XString.qq( sFieldName ) + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( MIME_TEXTPLAIN     , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      if ( xFieldData.Length > 0 ) xPostStream.Write( xFieldData, 0, xFieldData.Length );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// Unlike httpAddField, the field name is not checked here; the part carries both a name and a
    /// filename plus the caller's content type, and XFile.copyToStream supplies the file's bytes.
    /// </summary>
    public static int httpAddFile( MemoryStream xPostStream, string sFieldName, string sFileName, string sFilePath, string sContentType ) {
      if ( xPostStream == null ) return XRC.ERROR;

      string oDisposition = "", oContentType = "";
      oDisposition = "content-disposition: form-data; ";
      oDisposition = oDisposition + "name="     + XString.qq( sFieldName ) + "; ";
      oDisposition = oDisposition + "filename=" + XString.qq( sFileName  ) + CRLF;
      oContentType = "content-type: " + sContentType + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( oContentType       , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      XFile.copyToStream( sFilePath, xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// The array's bytes are written as they are; an empty array produces a file part with no
    /// content.
    /// </summary>
    public static int httpAddFile( MemoryStream xPostStream, string sFieldName, string sFileName, byte[] xFileData, string sContentType ) {
      if ( xPostStream == null ) return XRC.ERROR;

      string oDisposition = "", oContentType = "";
      oDisposition = "content-disposition: form-data; ";
      oDisposition = oDisposition + "name="     + XString.qq( sFieldName ) + "; ";
      oDisposition = oDisposition + "filename=" + XString.qq( sFileName  ) + CRLF;
      oContentType = "content-type: " + sContentType + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( oContentType       , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      if ( xFileData.Length > 0 ) xPostStream.Write( xFileData, 0, xFileData.Length );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// The file content is read from xFileStream's current position to its end.
    /// </summary>
    public static int httpAddFile( MemoryStream xPostStream, string sFieldName, string sFileName, Stream xFileStream, string sContentType ) {
      if ( xPostStream == null ) return XRC.ERROR;

      string oDisposition = "", oContentType = "";
      oDisposition = "content-disposition: form-data; ";
      oDisposition = oDisposition + "name="     + XString.qq( sFieldName ) + "; ";
      oDisposition = oDisposition + "filename=" + XString.qq( sFileName  ) + CRLF;
      oContentType = "content-type: " + sContentType + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( oContentType       , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      XStream.copy( xFileStream, xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// Writes a file part with a name and filename, a content-type header with no value, and no
    /// data bytes.
    /// </summary>
    public static int httpAddFileNull( MemoryStream xPostStream, string sFieldName, string sFileName ) {
      if ( xPostStream == null ) return XRC.ERROR;

      string oDisposition = "", oContentType = "";
      oDisposition = "content-disposition: form-data; ";
      oDisposition = oDisposition + "name="     + XString.qq( sFieldName ) + "; ";
      oDisposition = oDisposition + "filename=" + XString.qq( sFileName  ) + CRLF;
      oContentType = "content-type: " + CRLF;

      XString.copyToStream( MIME_BOUNDARY_BEGIN, xPostStream );
      XString.copyToStream( oDisposition       , xPostStream );
      XString.copyToStream( oContentType       , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      XString.copyToStream( CRLF               , xPostStream );
      return 0;
    }

    /// <summary>
    /// GetResponse throws for a 4xx/5xx answer; the server's response it carries is handed back so
    /// that its status is returned as the code.
    /// </summary>
    private static HttpWebResponse getResponse( HttpWebRequest xRequest ) {
      try {
        return (HttpWebResponse) xRequest.GetResponse();
      } catch ( WebException e ) {
        // Failures that carry no server reply, such as a timeout or refused connection, are
        // rethrown to the caller.
        if ( e.Response == null ) throw;
        return (HttpWebResponse) e.Response;
      }
    }

    /// <summary>
    /// The reply's body: ContentLength bytes, or, when no length is given (-1, as with a chunked
    /// reply), everything up to the end of the stream.
    /// </summary>
    private static byte[] readBody( HttpWebResponse xResponse, BinaryReader xBinReader ) {
      // ReadBytes returns fewer bytes than ContentLength if the stream ends early.
      if ( xResponse.ContentLength >= 0 ) return xBinReader.ReadBytes( (int) xResponse.ContentLength );
      MemoryStream xBody = new MemoryStream();
      XStream.copy( xBinReader.BaseStream, xBody );
      return xBody.ToArray();
    }

    /// <summary>
    /// sResponse is set to "" first so it holds a value on every return path; transport errors
    /// thrown by the request propagate out of this method.
    /// </summary>
    public static int httpPost( string sTargetUrl, MemoryStream xPostStream, out string sResponse ) {
      sResponse = "";
      if ( xPostStream == null ) return XRC.ERROR;
      
      // The closing boundary must be in the stream before its Length is read for ContentLength
      // below.
      XString.copyToStream( MIME_BOUNDARY_END, xPostStream );

      HttpWebRequest xRequest = (HttpWebRequest) WebRequest.Create( sTargetUrl );
      xRequest.Method           = "POST";
      xRequest.ContentType      = MIME_CONTENT_TYPE;
      xRequest.Timeout          = HTTP_TIMEOUT;
      // MemoryStream.WriteTo sends the whole buffer whatever the stream's Position, so
      // ContentLength matches the bytes written.
      xRequest.ContentLength    = xPostStream.Length;

      BinaryWriter xReqStream = new BinaryWriter( xRequest.GetRequestStream() );
      xPostStream.WriteTo( xReqStream.BaseStream );
      xReqStream.Flush();
      // Closing the request stream completes the upload before the response is requested.
      xReqStream.Close();

      using ( HttpWebResponse xResponse = getResponse( xRequest ) ) {
        BinaryReader xBinReader = new BinaryReader( xResponse.GetResponseStream() );
        // An empty reply returns 0 with an empty response before the status code is checked.
        if ( xResponse.ContentLength == 0 ) return 0;

        byte[] oSvrResponse = readBody( xResponse, xBinReader );
        sResponse = XString.convertToString( oSvrResponse );

        // A non-OK status becomes the return value, for example 404 returns 404, while sResponse
        // still holds that reply's body.
        if ( xResponse.StatusCode != HttpStatusCode.OK ) return (int) xResponse.StatusCode;
        return 0;
      }
    }

    public static int httpDownload( string sTargetUrl, MemoryStream xPostStream, string sOutputFile ) {
      // The earlier file is removed before the argument check, so it is gone even when the call
      // returns XRC.ERROR.
      File.Delete( sOutputFile );
      if ( xPostStream  == null ) return XRC.ERROR;

      XString.copyToStream( MIME_BOUNDARY_END, xPostStream );

      HttpWebRequest xRequest = (HttpWebRequest) WebRequest.Create( sTargetUrl );
      xRequest.Method           = "POST";
      xRequest.ContentType      = MIME_CONTENT_TYPE;
      xRequest.Timeout          = HTTP_TIMEOUT;
      xRequest.ContentLength    = xPostStream.Length;

      BinaryWriter xReqStream = new BinaryWriter( xRequest.GetRequestStream() );
      xPostStream.WriteTo( xReqStream.BaseStream );
      xReqStream.Flush();
      xReqStream.Close();

      using ( HttpWebResponse xResponse = getResponse( xRequest ) ) {

        // The body is saved whatever the status, so an error reply's body lands in sOutputFile
        // while its status is returned.
        int hResult = copyToFile( xResponse, sOutputFile );
        if ( hResult != 0 ) return hResult;

        if ( xResponse.StatusCode != HttpStatusCode.OK ) return (int) xResponse.StatusCode;
        return 0;
      }
    }

    public static int httpDownload( string sTargetUrl, MemoryStream xPostStream, Stream xOutputStream ) {
      if ( xPostStream  == null ) return XRC.ERROR;
      if ( xOutputStream == null ) return XRC.ERROR;

      XString.copyToStream( MIME_BOUNDARY_END, xPostStream );

      HttpWebRequest xRequest = (HttpWebRequest) WebRequest.Create( sTargetUrl );
      xRequest.Method           = "POST";
      xRequest.ContentType      = MIME_CONTENT_TYPE;
      xRequest.Timeout          = HTTP_TIMEOUT;
      xRequest.ContentLength    = xPostStream.Length;

      BinaryWriter xReqStream = new BinaryWriter( xRequest.GetRequestStream() );
      xPostStream.WriteTo( xReqStream.BaseStream );
      xReqStream.Flush();
      xReqStream.Close();

      using ( HttpWebResponse xResponse = getResponse( xRequest ) ) {

        // The reply body is copied into the caller's stream before the status is checked, so an
        // error page is written there too.
        int hResult = copyToStream( xResponse, xOutputStream );
        if ( hResult != 0 ) return hResult;

        if ( xResponse.StatusCode != HttpStatusCode.OK ) return (int) xResponse.StatusCode;
        return 0;
      }
    }

    public static int httpDownload( string sTargetUrl, MemoryStream xPostStream, out byte[] xOutputData ) {
      // Starts as an empty array so the out value is defined on every return.
      xOutputData = new byte[0];
      if ( xPostStream  == null ) return XRC.ERROR;

      XString.copyToStream( MIME_BOUNDARY_END, xPostStream );

      HttpWebRequest xRequest = (HttpWebRequest) WebRequest.Create( sTargetUrl );
      xRequest.Method           = "POST";
      xRequest.ContentType      = MIME_CONTENT_TYPE;
      xRequest.Timeout          = HTTP_TIMEOUT;
      xRequest.ContentLength    = xPostStream.Length;

      BinaryWriter xReqStream = new BinaryWriter( xRequest.GetRequestStream() );
      xPostStream.WriteTo( xReqStream.BaseStream );
      xReqStream.Flush();
      xReqStream.Close();

      using ( HttpWebResponse xResponse = getResponse( xRequest ) ) {
        // A length of -1 continues to readBody, which then reads to the end of the stream.
        int hLength = (int) xResponse.ContentLength;
        // An empty OK reply returns 0 and leaves xOutputData empty; an empty error reply still
        // returns its status below.
        if ( hLength == 0 && xResponse.StatusCode == HttpStatusCode.OK ) return 0;

        BinaryReader xBinReader = new BinaryReader( xResponse.GetResponseStream() );
        xOutputData = readBody( xResponse, xBinReader );
        if ( xOutputData == null ) return XRC.ERROR;

        if ( xResponse.StatusCode != HttpStatusCode.OK ) return (int) xResponse.StatusCode;
        return 0;
      }
    }
  }
}
