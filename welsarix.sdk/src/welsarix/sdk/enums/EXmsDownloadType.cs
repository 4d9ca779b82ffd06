/*
 * Holds the same TIF and PDF values as EXmsDocumentFormat.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsDownloadType
	{
		public const string TIF = "TIF";
		public const string PDF = "PDF";
	} //end structure
}
