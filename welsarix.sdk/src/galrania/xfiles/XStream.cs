/*
 * Copies the remaining bytes of one stream into another stream, or into a file that is either
 * appended to or replaced, in fixed-size chunks.
 */
using System;
using System.IO;

namespace galrania.xfiles {
  public class XStream {
    public static string BUILD     = "2004011501";
    private const int CHUNK_SIZE   = 4096;

    public static int copy( Stream xInput, Stream xOutput ) {
      return copy( xInput, xOutput, CHUNK_SIZE );
    }

    /// <summary>
    /// Copies from xInput's current position until Read returns 0 and returns the byte count: 5000
    /// bytes copy as 4096 then 904 and return 5000. Either stream null returns 0, and the output is
    /// flushed but left open.
    /// </summary>
    public static int copy( Stream xInput, Stream xOutput, int nChunkSize ) {
      int nWritten = 0;
      if ( xInput  == null ) return 0;
      if ( xOutput == null ) return 0;

      byte[] oData = new byte[nChunkSize];
      while( true ) {
        int nRead = xInput.Read( oData, 0, nChunkSize );
        if ( nRead < 1 ) break;
        xOutput.Write( oData, 0, nRead );
        nWritten += nRead;
      }
      xOutput.Flush();
      return nWritten;
    }

    public static int copyToFile( Stream xInputStream, string sOutputFile, bool bAppend ) {
      return copyToFile( xInputStream, sOutputFile, bAppend, CHUNK_SIZE );
    }

    /// <summary>
    /// When bAppend is false, any existing file is deleted first, so opening in Append mode then
    /// starts a fresh file. Returns 0, or XRC.EXCEPTION if the file cannot be opened.
    /// </summary>
    public static int copyToFile( Stream xInputStream, string sOutputFile, bool bAppend, int nChunkSize ) {
      Stream xOutputStream = null;
      int hWritten = 0;
      if ( xInputStream == null ) return XRC.ERROR;
      if ( bAppend      == false ) File.Delete( sOutputFile );
      try { xOutputStream = File.Open( sOutputFile, FileMode.Append ); } 
      catch( Exception e ) { return XRC.EXCEPTION; }

      try {
        // The finally closes the file even when the copy throws, and the exception still reaches
        // the caller.
        hWritten = copy( xInputStream, xOutputStream, nChunkSize );
      } finally {
        xOutputStream.Close();
      }
      return 0;
    }
  }
}
