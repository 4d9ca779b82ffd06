/*
 * Each value is the initials of its member name, such as OMS for OnMessageSuccess.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsNotificationType
	{
		public const string OnMessageSuccess = "OMS";
		public const string OnMessageError = "OME";
		public const string OnDeliverySuccess = "ODS";
		public const string OnDeliveryError = "ODE";
	} //end structure
}
