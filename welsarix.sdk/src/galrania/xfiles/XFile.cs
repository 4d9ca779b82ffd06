/*
 * Splits backslash-separated paths into name, extension and name-with-extension, and copies a
 * file's bytes into a stream the caller supplies. Path splitting looks for backslashes only and
 * passes the text and separator to XString for the cut. The copy opens the file for reading, hands
 * both streams to XStream.copy and closes only the input.
 */
using System;
using System.IO;


namespace galrania.xfiles
{
    public class XFile
    {
        public static string BUILD = "2004011501";
        private const int    CHUNK_SIZE = 4096;
        private const string CRLF       = "\r\n";
        private const char   CR         = '\r';
        private const char   LF         = '\n';
        private const string QQ         = "\"\"";
        private const char   Q          = '"';
        
        public static string parseFileName( string sFile )
        { if( XString.isEmpty( sFile ) ) return "";
          string sFileName;
          // Without a backslash, the whole text is taken as the file part, and forward slashes are
          // not treated as separators.
          if( sFile.IndexOf('\\') >= 0 ) sFileName = XString.ssAfterLast( sFile, "\\", true );
          else                           sFileName = sFile;
          sFileName = XString.ssBeforeLast( sFileName, ".", true );
          return sFileName; }

        public static string parseFileNameExt( string sFile )
        { if( XString.isEmpty( sFile ) ) return "";
          if( sFile.IndexOf('\\') < 0 ) return sFile;
          return XString.ssAfterLast( sFile, "\\", true ); }
        
        public static string parseFileExt( string sFile )
        { if( XString.isEmpty( sFile ) ) return "";
          return XString.ssAfterLast( sFile, ".", true ); }
        
        public static bool doesFileExist( string sFile )
        { return System.IO.File.Exists( sFile ); }
        
        public static int copyToStream( string sInputFile, System.IO.Stream xOutputStream )
        { return copyToStream( sInputFile, xOutputStream, CHUNK_SIZE ); }
        
        public static int copyToStream( string sInputFile, System.IO.Stream xOutputStream, int nChunkSize )
        { int nBytesWritten = 0;
          // A missing file, a null output stream and a failed open all return 0 bytes written.
          if( false==System.IO.File.Exists( sInputFile ) ) return 0;
          if( null==xOutputStream ) return 0;
          System.IO.Stream xInputStream;
          try
          { xInputStream = System.IO.File.Open( sInputFile, FileMode.Open, FileAccess.Read ); } 
          catch( System.Exception )
          { return 0; }
          // Exceptions from the copy are not caught here. The finally block still closes the input
          // file, and the output stream stays open for the caller.
          try
          { nBytesWritten = XStream.copy( xInputStream, xOutputStream ); }
          finally
          { xInputStream.Close(); }
          return nBytesWritten; }        
        
    } // end class
} // End Namespace
