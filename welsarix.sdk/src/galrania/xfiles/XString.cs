using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace galrania.xfiles
{
	/// <summary>
	/// Class for manipulating strings
	/// </summary>
	public class XString
	{
		/// <summary>
		/// Line terminator string; parseFieldS matches CR as the end of a value, so fields are
		/// expected in CRLF-separated lines.
		/// </summary>
		private const string CRLF = "\r\n";
		private const char CR = '\r';
		private const char LF = '\n';
		/// <summary>
		/// Two double-quote characters, returned by qq for null or empty input so the result is
		/// always a quoted token.
		/// </summary>
		private const string QQ = @"""""";
		private const char Q = '"';

		/// <summary>
		/// Converts supplied string to UPPERCASE.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <returns>Supplied string converted to UPPERCASE.</returns>
		public static string toUpper(string sString)
		{
			if (sString == null) return "";

			return sString.ToUpper();
		} //end method

		/// <summary>
		/// Converts supplied string to lowercase.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <returns>Supplied string converted to lowercase.</returns>
		public static string toLower(string sString)
		{
			if (sString == null) return "";

			return sString.ToLower();
		} //end method

		/// <summary>
		/// A common boolean parser used by other methods.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <returns>A boolean equivalent of the supplied string.</returns>
		public static bool toBool(string sString)
		{
			// A null or empty string yields false here.
			return toBool(sString, false);
		} //end method

		/// <summary>
		/// A common boolean parser used by other methods.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <param name="bDefault">A value to return if the string is not valid.</param>
		/// <returns>A boolean equivalent of the supplied string.</returns>
		public static bool toBool(string sString, bool bDefault)
		{
			try
			{
				if (sString == null) return bDefault;
				if (sString.Length < 1) return bDefault;

				// Only the first character decides the result: "0", "F" or "f" give false and
				// anything else, including "no" or "off", gives true.
				switch (sString[0])
				{
					case '0':
					case 'F':
					case 'f':
						return false;
					default:
						return true;
				}
			}
			catch (Exception)
			{
				return bDefault;
			}
		} //end method

		/// <summary>
		/// A common int parser that parses the supplied string and returns an int.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <returns>An int equivalent of the supplied string.</returns>
		public static int toInt(string sString)
		{
			return toInt(sString, 0);
		} //end method

		/// <summary>
		/// A common int parser that parses the supplied string and returns an int.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <param name="nDefault">A default value to return if the string is not valid.</param>
		/// <returns>An int equivalent of the supplied string.</returns>
		public static int toInt(string sString, int nDefault)
		{
			try
			{
				if (sString == null) return nDefault;
				if (sString.Length < 1) return nDefault;

				// Int32.Parse uses the current culture and rejects values outside the int range;
				// any such failure falls through to nDefault.
				return Int32.Parse(sString);
			}
			catch (Exception)
			{
				return nDefault;
			}
		} //end method

		/// <summary>
		/// A common double parser that parses the supplied string and returns an double.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <param name="nDefault">A default value to return if the string is not valid.</param>
		/// <returns>A double equivalent of the supplied string.</returns>
		public static double toNumber(string sString, double nDefault)
		{
			try
			{
				if (sString == null) return nDefault;
				if (sString.Length < 1) return nDefault;

				// Double.Parse follows the current culture, so "1.5" and "1,5" may parse
				// differently depending on the machine's settings.
				return Double.Parse(sString);
			}
			catch (Exception)
			{
				return nDefault;
			}
		} //end method

		/// <summary>
		/// A common int parser that parses the supplied string and returns an int.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <param name="nDefault">A default value to return if the string is not valid.</param>
		/// <returns>An int equivalent of the supplied string.</returns>
		public static int toNumber(string sString, int nDefault)
		{
			try
			{
				if (sString == null) return nDefault;
				if (sString.Length < 1) return nDefault;

				return Int32.Parse(sString);
			}
			catch (Exception)
			{
				return nDefault;
			}
		} //end method

		/// <summary>
		/// Checks for null string.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <returns>An empty string, if sString is null, otherwise returns sString.</returns>
		public static string safeString(string sString)
		{
			return safeString(sString, "");
		} //end method

		/// <summary>
		/// Checks for null string.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <param name="sDefault">Any String</param>
		/// <returns>If sString is null then returns sDefault, otherwise returns sString.</returns>
		public static string safeString(string sString, string sDefault)
		{
			if (sString == null) return sDefault;

			return sString;
		} //end method

		/// <summary>
		/// Checks if the string is empty.
		/// </summary>
		/// <param name="s">A string to test.</param>
		/// <returns>True if the string is empty.</returns>
		public static bool isEmpty(string s)
		{
			if (s == null) return true;
			if (s.Length < 1) return true;
			return false;
		} //end method

		/// <summary>
		/// Checks if the string is not empty.
		/// </summary>
		/// <param name="s">A string to test.</param>
		/// <returns>True if the string is not empty.</returns>
		public static bool isNotEmpty(string s)
		{
			if (s == null) return false;
			if (s.Length < 1) return false;
			return true;
		} //end method

		/// <summary>
		/// Quotes the supplied string.
		/// </summary>
		/// <param name="sString">Any string</param>
		/// <returns>The supplied string enclosed in double quotes.</returns>
		public static string qq(string sString)
		{
			if (sString == null) return QQ;
			if (sString.Length < 1) return QQ;

			return Q + sString + Q;
		} //end method

		/// <summary>
		/// Converts byte array into string data.
		/// </summary>
		/// <param name="xData">A non-null byte array.</param>
		/// <returns>A string containing the bytes from the input array.</returns>
		public static string convertToString(Byte[] xData)
		{
			if (xData == null) return "";

			// The capacity equals the array length, which fits exactly one char per byte.
			StringBuilder sb = new StringBuilder(xData.Length);
			// Each byte becomes the char with the same code (0-255), so this does not decode
			// UTF-8; multi-byte sequences come out as separate characters. convertToBytes encodes
			// as UTF-8, so the two are not inverses outside ASCII.
			for(int f = 0; f < xData.Length; f ++) sb.Append((char)xData[f]);
			return sb.ToString();
		} //end method

		/// <summary>
		/// Converts string into byte data.
		/// </summary>
		/// <param name="sData">A non-null string.</param>
		/// <returns>An array of bytes containing the data from the input string.</returns>
		public static Byte[] convertToBytes(string sData)
		{
			if (sData == null) return new Byte[0];
			if (sData.Length < 1) return new Byte[0];

			// Non-ASCII characters take more than one byte each, so the array can be longer than
			// the string, e.g. "é" gives two bytes.
			Byte[] xData = System.Text.Encoding.UTF8.GetBytes(sData);
			return xData;
		} //end method

		/// <summary>
		/// Parses the supplied string and retrieves the value found by the specified name.
		/// The value will be found only if it is presented in the [Name=Value] format.
		/// Parsing is terminated with a CR ('\r') character.
		/// </summary>
		/// <param name="sString">A string to parse.</param>
		/// <param name="sName">The name of the field for which we are searching.</param>
		/// <returns>Value found by the specified name.</returns>
		public static string parseFieldS(string sString, string sName)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				string sResult;
				string sExpression;
				Match m;

				// sName is escaped, so it is matched literally.
				// The field must be preceded by LF and followed by CR, so a field on the very
				// first line or a last line without a trailing CR is not found.
				sExpression = @"\n" + Regex.Escape(sName) + @"=([^\r]+)\r";
				m = Regex.Match(sString, sExpression, RegexOptions.IgnoreCase);
				if (!m.Success) return "";
				if (m.Groups.Count < 2) return "";

				sResult = m.Groups[1].ToString();

				return sResult;
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// Parses the supplied string and retrieves the value found by the specified name.
		/// The value will be found only if it is presented in the [Name=Value] format.
		/// Parsing is terminated with a CR ('\r') character.
		/// </summary>
		/// <param name="sString">A string to parse.</param>
		/// <param name="nName">The name of the field for which we are searching.</param>
		/// <returns>Value found by the specified name.</returns>
		public static string parseFieldS(string sString, int nName)
		{
			string sName = nName.ToString();
			return parseFieldS(sString, sName);
		} //end method

		/// <summary>
		/// Parses the supplied string and retrieves the value found by the specified name.
		/// The value will be found only if it is presented in the [Name=Value] format.
		/// Parsing is terminated with a CR ('\r') character.
		/// </summary>
		/// <param name="sString">A string to parse.</param>
		/// <param name="sName">The name of the field for which we are searching.</param>
		/// <returns>Value found by the specified name.</returns>
		public static int parseFieldN(string sString, string sName)
		{
			try
			{
				string sValue = parseFieldS(sString, sName);
				if (sValue.Length < 1) return 0;
				// An empty or missing field gives 0, and so does a non-numeric value; callers
				// cannot tell these apart from a real 0.
				return Int32.Parse(sValue);
			}
			catch (Exception)
			{
				return 0;
			}
		} //end method

		/// <summary>
		/// Parses the supplied string and retrieves the value found by the specified name.
		/// The value will be found only if it is presented in the [Name=Value] format.
		/// Parsing is terminated with a CR ('\r') character.
		/// </summary>
		/// <param name="sString">A string to parse.</param>
		/// <param name="nName">The name of the field for which we are searching.</param>
		/// <returns>Value found by the specified name.</returns>
		public static int parseFieldN(string sString, int nName)
		{
			string sName = nName.ToString();
			return parseFieldN(sString, sName);
		} //end method

		/// <summary>
		/// Returns the whole first match (group 0), or "" on no match, empty input or an invalid
		/// pattern.
		/// </summary>
		public static string reFind(string sString, string sExpression, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase; else rOptions = RegexOptions.None;

				Match m;
				m = Regex.Match(sString, sExpression, rOptions);
				if (!m.Success) return "";
				if (m.Groups.Count < 1) return "";

				string sResult;
				sResult = m.Groups[0].ToString();

				return sResult;
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// Returns the given capture group of the first match; a group number out of range gives ""
		/// rather than throwing.
		/// </summary>
		public static string reFind(string sString, string sExpression, bool bIgnoreCase, int nGroup)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";
				if (nGroup < 0) return "";

				RegexOptions rOptions;
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase; else rOptions = RegexOptions.None;

				Match m;
				m = Regex.Match(sString, sExpression, rOptions);
				if (!m.Success) return "";
				if (nGroup >= m.Groups.Count) return "";

				string sResult;
				sResult = m.Groups[nGroup].ToString();

				return sResult;
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// sIn is a regex and sOut may use substitutions such as $1; any error, including a bad
		/// pattern, returns "".
		/// </summary>
		public static string reReplace(string sString, string sIn, string sOut, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase; else rOptions = RegexOptions.None;

				return Regex.Replace(sString, sIn, sOut, rOptions);
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// The case-sensitive path is a literal replace; a null sString throws and is turned into
		/// "". The case-insensitive path escapes sIn and the "$" in sOut, so both are taken
		/// literally.
		/// </summary>
		public static string ssReplace(string sString, string sIn, string sOut, bool bIgnoreCase)
		{
			try
			{
				if (!bIgnoreCase) return sString.Replace(sIn, sOut);

				string sExpression = Regex.Escape(sIn);
				return reReplace(sString, sExpression, sOut.Replace("$", "$$"), true);
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// The greedy (.*) runs to the last sEnd on the same line, e.g. "a[1]b[2]" with "[" and "]"
		/// gives "1]b[2". Without Singleline, "." stops at LF, so the markers must be on one line.
		/// </summary>
		public static string ssBetween(string sString, string sBegin, string sEnd, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				string sExpression;

				sExpression = Regex.Escape(sBegin) + @"(.*)" + Regex.Escape(sEnd);
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase; else rOptions = RegexOptions.None;

				Match m;
				m = Regex.Match(sString, sExpression, rOptions);
				if (!m.Success) return "";
				if (m.Groups.Count < 2) return "";

				string sResult;
				sResult = m.Groups[1].ToString();

				return sResult;
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// Text before the first literal occurrence of sExpression; "" when it is absent, so
		/// absence and a match at index 0 look the same.
		/// </summary>
		public static string ssBefore(string sString, string sExpression, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				string sPattern;

				sPattern = Regex.Escape(sExpression);
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase; else rOptions = RegexOptions.None;

				Match m;
				m = Regex.Match(sString, sPattern, rOptions);
				if (!m.Success) return "";

				return sString.Substring(0, m.Index);
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		public static string ssBeforeLast(string sString, string sExpression, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				string sPattern;

				sPattern = Regex.Escape(sExpression);
				// RightToLeft makes Regex.Match find the last occurrence, e.g. "a.b.c" with "."
				// gives "a.b".
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase | RegexOptions.RightToLeft; else rOptions = RegexOptions.RightToLeft;

				Match m;
				m = Regex.Match(sString, sPattern, rOptions);
				if (!m.Success) return "";

				return sString.Substring(0, m.Index);
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		public static string ssAfter(string sString, string sExpression, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				string sPattern;

				sPattern = Regex.Escape(sExpression);
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase; else rOptions = RegexOptions.None;

				Match m;
				m = Regex.Match(sString, sPattern, rOptions);
				if (!m.Success) return "";
				// Index just past the match; a match that ends the string returns "".
				int nLast = m.Index + m.Length;
				if (nLast >= sString.Length) return "";

				return sString.Substring(nLast);
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		public static string ssAfterLast(string sString, string sExpression, bool bIgnoreCase)
		{
			try
			{
				if (sString == null) return "";
				if (sString == "") return "";

				RegexOptions rOptions;
				string sPattern;

				sPattern = Regex.Escape(sExpression);
				if (bIgnoreCase) rOptions = RegexOptions.IgnoreCase | RegexOptions.RightToLeft; else rOptions = RegexOptions.RightToLeft;

				Match m;
				m = Regex.Match(sString, sPattern, rOptions);
				if (!m.Success) return "";
				int nLast = m.Index + m.Length;
				if (nLast >= sString.Length) return "";

				return sString.Substring(nLast);
			}
			catch (Exception)
			{
				return "";
			}
		} //end method

		/// <summary>
		/// nStart is zero-based; zero or negative returns the whole string. A null sString throws
		/// here, unlike the other helpers.
		/// </summary>
		public static string substr(string sString, int nStart)
		{
			if (nStart < 1) return sString;
			if (nStart >= sString.Length) return "";
			return sString.Substring(nStart);
		} //end method

		public static string substr(string sString, int nStart, int nLength)
		{
			if (nStart < 1) nStart = 0;
			if (nStart >= sString.Length) return "";
			// Length is clamped: a range reaching the end returns the rest of the string instead
			// of throwing, e.g. substr("abcd", 2, 10) gives "cd". A negative nLength is not
			// clamped.
			if (nStart + nLength >= sString.Length) return sString.Substring(nStart);

			return sString.Substring(nStart, nLength);
		} //end method

		/// <summary>
		/// Instance method, unlike the static toUpper; a null argument throws.
		/// </summary>
		public string makeUpper(string sString)
		{
			return sString.ToUpper();
		} //end method

		/// <summary>
		/// Each char is truncated to its low byte, so characters above 255 lose data; this does not
		/// match the UTF-8 convertToBytes. Any exception is swallowed.
		/// </summary>
		public static void copyToStream(string sInputString, MemoryStream xOutputStream)
		{
			try
			{
				if (xOutputStream == null) return;
				if (sInputString == null) return;
				if (sInputString.Length < 1) return;

				Byte nByte;
				for(int f = 0; f < sInputString.Length; f ++)
				{
					nByte = (byte)sInputString[f];
					xOutputStream.WriteByte(nByte);
				}

			}
			catch (Exception)
			{
			}
		} //end method

		public static string BUILD = "2004011501";
	} //end class
}
