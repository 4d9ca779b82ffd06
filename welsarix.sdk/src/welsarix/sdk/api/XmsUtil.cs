/*
 * Exposes the XINI reads and writes under the API namespace. Every argument is forwarded unchanged
 * and XINI's result is returned, so defaults, culture handling and XRC codes behave exactly as
 * they do in XINI.
 */
using galrania.xfiles;
using welsarix.sdk.udt;


namespace welsarix.sdk.api
{
    public class XmsUtil
    {
      /// <summary>
      /// Read a string from the ini file "[sSection].[sKey]" at sFile.
      /// <br/>sDefault returned if read failed
      /// </summary><returns></returns>
      public static string iniReadString( string sFile, string sSection, string sKey, string sDefault )
      { return XINI.readString( sFile, sSection, sKey, sDefault ); }
      
      /// <summary>Read an int from the ini file "[sSection].[sKey]" at sFile.<br/>nDefault returned if read failed</summary>
      public static int iniReadInt( string sFile, string sSection, string sKey, int nDefault )
      { return XINI.readInt( sFile, sSection, sKey, nDefault ); }

      /// <summary>
      /// A value that does not parse as a whole number returns nDefault.
      /// </summary>
      public static long iniReadLong( string sFile, string sSection, string sKey, long nDefault )
      { return XINI.readLong( sFile, sSection, sKey, nDefault ); }
      
      /// <summary>
      /// Parsing uses the current culture.
      /// </summary>
      public static double iniReadDouble( string sFile, string sSection, string sKey, double nDefault )
      { return XINI.readDouble( sFile, sSection, sKey, nDefault ); }
      
      /// <summary>
      /// Returns XRC.SUCCESS (0) when the write works and XRC.ERROR otherwise.
      /// </summary>
      public static int iniWriteString( string sFile, string sSection, string sKey, string sValue )
      { return XINI.writeString( sFile, sSection, sKey, sValue ); }
      
      public static int iniWriteInt( string sFile, string sSection, string sKey, int nValue )
      { return XINI.writeInt( sFile, sSection, sKey, nValue ); }
      
      public static int iniWriteLong( string sFile, string sSection, string sKey, long nValue )
      { return XINI.writeLong( sFile, sSection, sKey, nValue ); }
      
      /// <summary>
      /// XINI returns an int code, which widens to double here, so success arrives as 0.0 and
      /// failure as 400000000.0.
      /// </summary>
      public static double iniWriteDouble( string sFile, string sSection, string sKey, double nValue )
      { return XINI.writeDouble( sFile, sSection, sKey, nValue ); }
      
      
    }
}
