/*
 * Reads and writes keys in Windows INI files through the ANSI forms of the kernel32
 * private-profile functions. readInt uses the integer call, while the other typed readers and all
 * typed writers go through the string calls. Numbers are converted with the current culture and
 * byte arrays as Base64. Write and delete calls turn the Win32 result, which is nonzero on
 * success, into XRC.SUCCESS (0) or XRC.ERROR.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace galrania.xfiles
{
    public class XINI
    {
        /// <summary>
        /// Size of every read buffer; longer values come back cut to fit.
        /// </summary>
        private const int MAX_ENTRY = 32768;

        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileIntA", CharSet=CharSet.Ansi)]
        private static extern int GetPrivateProfileInt( string sSection, string sKey, int nDefault, string sFile );

        [DllImport("KERNEL32.DLL", EntryPoint="WritePrivateProfileStringA", CharSet=CharSet.Ansi)]
        private static extern int WritePrivateProfileString( string sSection, string sKey, string sValue, string sFile );

        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileStringA", CharSet=CharSet.Ansi)]
        private static extern int GetPrivateProfileString( string sSection, string sKey, string sDefault, StringBuilder sOutputData, int nOutputSize, string sFile );

        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileSectionNamesA", CharSet=CharSet.Ansi)]
        private static extern int GetPrivateProfileSectionNames(byte[] xOutputBuffer, int nOutputSize, string sFile);

        [DllImport("KERNEL32.DLL", EntryPoint="WritePrivateProfileSectionA", CharSet=CharSet.Ansi)]
        private static extern int WritePrivateProfileSection(string sSection, string sData, string sFile);

        public static string readString( string sFile, string sSection, string sKey, string sDefault )
        { StringBuilder xOutput = new StringBuilder( MAX_ENTRY );
          // When the key is absent, the API copies sDefault into the buffer, so the default comes
          // back through the same ToString.
          int nBytes = GetPrivateProfileString( sSection, sKey, sDefault, xOutput, MAX_ENTRY, sFile );
          return xOutput.ToString(); }

        public static int readInt( string sFile, string sSection, string sKey, int nDefault )
        { return GetPrivateProfileInt( sSection, sKey, nDefault, sFile ); }

        public static long readLong( string sFile, string sSection, string sKey, long nDefault )
        { try
          { String sInteger = readString( sFile, sSection, sKey, nDefault.ToString() );
            // The default goes in as text so that both paths share one parse. With nDefault 42, a
            // missing key yields "42" and then 42, while a stored "abc" throws and also returns
            // 42.
            return Int64.Parse( sInteger ); }
          catch( System.Exception )
          { return nDefault; } }

        public static double readDouble( string sFile, string sSection, string sKey, double nDefault )
        { try
          { String sReal = readString( sFile, sSection, sKey, nDefault.ToString() );
            // Parse and the writer's ToString both use the current culture, so a stored double
            // reads back correctly only under a culture with the same decimal separator.
            return Double.Parse( sReal ); }
          catch( System.Exception )
          { return nDefault; } }

        public static Byte[] readByteArray( string sFile, string sSection, string sKey )
        { try
          { String sData = readString( sFile, sSection, sKey, "" );
            // A missing key reads as "", which decodes to an empty array; malformed Base64 also
            // ends as an empty array.
            return System.Convert.FromBase64String( sData ); }
          catch( System.Exception )
          { return new byte[0]; } }

        public static int writeString( string sFile, string sSection, string sKey, string sValue )
        { int nSuccess = WritePrivateProfileString( sSection, sKey, sValue, sFile );
          // Win32 reports failure as zero, the opposite of XRC, where zero means success.
          if( 0==nSuccess ) return XRC.ERROR;
          return XRC.SUCCESS; }

        public static int writeInt( string sFile, string sSection, string sKey, int nValue )
        { return writeString( sFile, sSection, sKey, nValue.ToString() ); }

        public static int writeLong( string sFile, string sSection, string sKey, long nValue )
        { return writeString( sFile, sSection, sKey, nValue.ToString() ); }

        public static int writeDouble( string sFile, string sSection, string sKey, double nValue )
        { return writeString( sFile, sSection, sKey, nValue.ToString() ); }
        
        /// <summary>
        /// A null array still writes the key, with an empty value, rather than removing it.
        /// </summary>
        public static int writeBytes( string sFile, string sSection, string sKey, Byte[] xValue )
        { if( null==xValue ) return writeString( sFile, sSection, sKey, "" ); 
          return writeBytes( sFile, sSection, sKey, xValue, 0, xValue.Length ); }
        
        /// <summary>
        /// An offset or length outside the array makes Convert throw, and nothing here catches it.
        /// </summary>
        public static int writeBytes( string sFile, string sSection, string sKey, Byte[] xValue, int nOffset, int nLength )
        { if( null==xValue ) return writeString( sFile, sSection, sKey, "" ); 
          else return writeString( sFile, sSection, sKey, System.Convert.ToBase64String( xValue, nOffset, nLength ) ); }
        
        
        /// <summary>
        /// Passing a null value removes the key from its section.
        /// </summary>
        public static int deleteKey( string sFile, string sSection, string sKey )
        { long nSuccess = WritePrivateProfileString( sSection, sKey, null, sFile );
          if( 0==nSuccess ) return XRC.ERROR;
          return XRC.SUCCESS; }
        
        public static int deleteSection( string sFile, string sSection )
        { int nSuccess = WritePrivateProfileSection( sSection, null, sFile );
          if( 0==nSuccess ) return XRC.ERROR;
          return XRC.SUCCESS; }
        
        public static string[] getSectionNames( string sFile )
        { try
          { byte[] xOutputBuffer = new byte[MAX_ENTRY];
            // The API fills the buffer with names separated by null bytes and ends the list with
            // an extra null. Trimming nulls at both ends and splitting on null turns "a", null,
            // "b", null, null and the zero fill into {"a","b"}.
            int nBytesWritten = GetPrivateProfileSectionNames( xOutputBuffer, MAX_ENTRY, sFile );
            if( nBytesWritten<1 ) return new string[] {};
            // ASCII decoding maps bytes above 127 to '?'.
            string sOutputString = Encoding.ASCII.GetString( xOutputBuffer );
            return sOutputString.Trim( new char[] {'\0'} ).Split( new char[] {'\0'} );
          }
          catch( System.Exception )
          { return new string[] {}; }
        }
    } // end class
} // end namespace
