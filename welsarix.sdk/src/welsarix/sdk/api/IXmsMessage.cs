/*
 * Read-only message view; its INFO, STATUS and other types resolve inside XMS.MESSAGE, not
 * XMS.DELIVERY.
 */
using welsarix.sdk.enums;
using static welsarix.sdk.udt.XMS.MESSAGE;

namespace welsarix.sdk.api
{
	public interface IXmsMessage
	{
		INFO xInfo { get; }
		STATUS xStatus { get; }
		SENDER xSender { get; }
		OWNER xOwner { get; }
		OPTIONS xOptions { get; }
		FLAGS xFlags { get; }
		CUSTOM xCustom { get; }
	} //end interface
}
