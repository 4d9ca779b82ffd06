/*
 * Document content-type codes grouped by blank lines, each value identical to its member name.
 * Being const strings, the values are copied into any assembly that uses them, so changing one
 * requires rebuilding those callers.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsContentType
	{
		public const string HTM = "HTM";

		public const string PDF = "PDF";
		public const string DOC = "DOC";
		public const string XLS = "XLS";
		public const string PPT = "PPT";
		public const string VSD = "VSD";

		public const string EMF = "EMF";
		public const string FXC = "FXC";
		public const string BMP = "BMP";
		public const string EPS = "EPS";
		public const string GIF = "GIF";
		public const string JPG = "JPG";
		public const string PNG = "PNG";
		public const string RAW = "RAW";
		public const string TIF = "TIF";
		public const string WMF = "WMF";

		public const string PCL = "PCL";
		public const string RTF = "RTF";
		public const string TXT = "TXT";
		public const string WK4 = "WK4";
		public const string WPD = "WPD";
	} //end structure
}
