namespace welsarix.sdk.enums
{
	/// <summary>
	/// Represents types of documents.
	/// </summary>
	public struct EXmsDocumentFormat
	{
		/// <summary>Tag Image File Format</summary>
		public const string TIF = "TIF";
		/// <summary>Portable Document Format</summary>
		public const string PDF = "PDF";
	} //end structure
}
