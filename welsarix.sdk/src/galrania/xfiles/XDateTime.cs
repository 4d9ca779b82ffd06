/*
 * Parses a compact date-time string of 2 to 18 characters into a DateTime, and formats a DateTime
 * back into the full 18-character form. The parser picks one exact pattern by the input's length,
 * each pattern being the full one cut short by one more character, and fields left out default to
 * January, day 1 and midnight. Every failure returns DateTime.MinValue instead of throwing,
 * including null, an unsupported length, wrong digits or an impossible date such as "20040230".
 */
using System;
using System.Globalization;


namespace galrania.xfiles
{
    public class XDateTime
    {
        /// <summary>
        /// A fixed culture keeps parsing and formatting on the Gregorian calendar, whatever the
        /// machine's current culture is.
        /// </summary>
        private static CultureInfo XDATETIME_CULTURE = new CultureInfo( "en-US" );
        /// <summary>
        /// Full pattern: for 2004-01-15 13:05:04.123 the formatter writes "20040115.130504123",
        /// which parses back through the length-18 case.
        /// </summary>
        private static string XDATETIME_FORMAT_18 = "yyyyMMdd.HHmmssfff";
        private static string XDATETIME_FORMAT_17 = "yyyyMMdd.HHmmssff";
        private static string XDATETIME_FORMAT_16 = "yyyyMMdd.HHmmssf";
        private static string XDATETIME_FORMAT_15 = "yyyyMMdd.HHmmss";
        /// <summary>
        /// At these lengths the trailing single-letter field takes one digit, so the 14-character
        /// "20040115.13054" reads as 13:05:04.
        /// </summary>
        private static string XDATETIME_FORMAT_14 = "yyyyMMdd.HHmms";
        private static string XDATETIME_FORMAT_13 = "yyyyMMdd.HHmm";
        private static string XDATETIME_FORMAT_12 = "yyyyMMdd.HHm";
        private static string XDATETIME_FORMAT_11 = "yyyyMMdd.HH";
        private static string XDATETIME_FORMAT_10 = "yyyyMMdd.H";
        /// <summary>
        /// Keeps the trailing dot, so a date followed only by the separator still parses, as
        /// midnight.
        /// </summary>
        private static string XDATETIME_FORMAT_9  = "yyyyMMdd.";   
        private static string XDATETIME_FORMAT_8  = "yyyyMMdd";    
        private static string XDATETIME_FORMAT_7  = "yyyyMMd";
        private static string XDATETIME_FORMAT_6  = "yyyyMM";
        private static string XDATETIME_FORMAT_5  = "yyyyM";
        private static string XDATETIME_FORMAT_4  = "yyyy";
        private static string XDATETIME_FORMAT_3  = "yyy";
        /// <summary>
        /// A two-digit year is placed in a century by the culture's calendar.
        /// </summary>
        private static string XDATETIME_FORMAT_2  = "yy";
        
        /// <summary>
        /// Convert the compact date time format to .NET's date time format.
        /// <br/>Compact format yyyyMMdd.HHmmssfff, time value not required.
        /// </summary>
        /// <returns>.NET DateTime with kind Unspecified (not UTC, not local)</returns>
        public static System.DateTime convert( string sDateTime )
        { try
          { if( null==sDateTime) return System.DateTime.MinValue;
            // Length alone chooses the pattern, so a string of the right length with the wrong
            // content fails in ParseExact and lands in the catch.
            switch( sDateTime.Length )
            { case 18: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_18, XDATETIME_CULTURE );
              case 17: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_17, XDATETIME_CULTURE );
              case 16: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_16, XDATETIME_CULTURE );
              case 15: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_15, XDATETIME_CULTURE );
              case 14: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_14, XDATETIME_CULTURE );
              case 13: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_13, XDATETIME_CULTURE );
              case 12: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_12, XDATETIME_CULTURE );
              case 11: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_11, XDATETIME_CULTURE );
              case 10: return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_10, XDATETIME_CULTURE );
              case 9:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_9,  XDATETIME_CULTURE );
              case 8:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_8,  XDATETIME_CULTURE );
              case 7:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_7,  XDATETIME_CULTURE );
              case 6:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_6,  XDATETIME_CULTURE );
              case 5:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_5,  XDATETIME_CULTURE );
              case 4:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_4,  XDATETIME_CULTURE );
              case 3:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_3,  XDATETIME_CULTURE );
              case 2:  return System.DateTime.ParseExact( sDateTime, XDATETIME_FORMAT_2,  XDATETIME_CULTURE );
              // Lengths 0, 1 and anything above 18 have no pattern.
              default: return System.DateTime.MinValue; } }
          catch( System.Exception )
          { return System.DateTime.MinValue; } }

        /// <summary>
        /// Convert .NET's date time format to the compact date time format.
        /// <br/>Compact format yyyyMMdd.HHmmssfff.
        /// </summary>
        /// <returns>date time string in compact format</returns>
        public static string convert( System.DateTime xDateTime )
        { try
          { return xDateTime.ToString( XDATETIME_FORMAT_18, XDATETIME_CULTURE); } 
          catch( System.Exception )
          { return ""; } }
        
        
    } // end class
} // namespace
