/*
 * Direction constants whose values are the member names in upper case.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsDirectionType
	{
		public const string Inbound = "INBOUND";
		public const string Outbound = "OUTBOUND";
	} //end structure
}
