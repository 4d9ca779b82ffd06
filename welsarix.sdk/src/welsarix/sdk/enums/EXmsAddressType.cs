/*
 * String constants for address types, each value being the member name in upper case.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsAddressType
	{
		public const string Fax = "FAX";
		public const string Email = "EMAIL";
		public const string File = "FILE";
		public const string Ftp = "FTP";
		public const string Http = "HTTP";
	} //end structure
}
