/*
 * Converts between bytes or strings and Base64 text and tests characters against the Base64
 * alphabet. String input is narrowed to one byte per character by toByteArray before
 * Convert.ToBase64String. Null or empty input gives an empty result instead of an exception.
 */
using System;
using System.Text; 


namespace galrania.xfiles
{
    
    public class XB64
    {
        public static string BUILD = "2004011501";      
      
        /// <summary>
        /// Only the first nTestChars characters are checked, and reaching the end of a shorter
        /// string counts as a pass, so "QU" with nTestChars 4 returns true.
        /// </summary>
        public static bool isBase64( string sTest, int nTestChars )
        { if( null==sTest ) return false;
          for( int i=0; i<nTestChars; i++ )
          { if( i>=sTest.Length ) return true;
            if( false==isBase64( sTest[i] ) ) return false; }
          return true; }

        /// <summary>
        /// Accepts '=' anywhere, so it checks the alphabet, not the position of padding.
        /// </summary>
        public static bool isBase64( char ch )
        { if( 'A'>ch || ch>'Z' )
          { if( 'a'>ch || ch>'z' )
            { if( '0'>ch || ch>'9' )
              { if( '+'!=ch && '/'!=ch && '='!=ch )
                  return false; }}}
          return true; }

        public static string encode( Byte [] xBinary )
        { if( null==xBinary ) return "";
          return encode( xBinary, 0, xBinary.Length ); }

        public static string encode( Byte [] xBinary, int nOffset, int nLength )
        { if( null==xBinary ) return "";
          if( xBinary.Length<1 ) return "";
          return Convert.ToBase64String( xBinary, nOffset, nLength ); }

        public static Byte [] toByteArray( string sData )
        { if( null==sData ) return new byte[] { 0x00 };
          if( sData.Length<1 ) return new byte[] { 0x00 };
          Byte [] xBinary = new Byte[ sData.Length ];
          for( int i=0; i<xBinary.Length; i++ ) xBinary[i] = (byte) sData[i];
          return xBinary; }

        public static string encode( string sData )
        { if( null==sData || sData.Length<1 ) return "";
          Byte [] xBinary = toByteArray( sData );
          if( null==xBinary ) return "";
          if( xBinary.Length<1 ) return "";
          return Convert.ToBase64String( xBinary ); }

        public static Byte [] decode( string sBase64 )
        { if( null==sBase64 ) return new byte[]{};
          if( sBase64.Length<1 ) return new byte[]{};
          // Malformed text makes Convert throw FormatException, which is not caught here.
          return Convert.FromBase64String( sBase64 ); }
        
        public static string getHeaders( string sFileName )
        { string sData = String.Format(
            "Content-Type: application/octet-stream; name=\"{0}\" \r\n" +
            "Content-Transfer-Encoding: base64 \r\n" +
            "Content-Disposition: inline; filename=\"{1}\" \r\n" +
            "== \r\n\r\n", sFileName, sFileName );
          return sData; }
        
    } // end class
} // namespace
