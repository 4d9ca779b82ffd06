/*
 * The constants hold one-letter codes; as const fields they are compiled into calling assemblies.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsAuthType
	{
		public const string Basic = "B";
		public const string Digest = "D";
		public const string Kerberos = "K";
		public const string Passport = "P";
		public const string Windows = "W";
	} //end structure
}
