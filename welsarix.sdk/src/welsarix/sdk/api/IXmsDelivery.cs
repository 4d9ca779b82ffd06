/*
 * Read-only view of one delivery: getter-only properties whose types come from XMS.DELIVERY, plus
 * document and barcode arrays.
 */
using welsarix.sdk.enums;
using static welsarix.sdk.udt.XMS.DELIVERY;

namespace welsarix.sdk.api
{
	public interface IXmsDelivery
	{
		INFO xInfo { get; }
		STATUS xStatus { get; }
		SENDER xSender { get; }
		RECEIVER xReceiver { get; }
		OWNER xOwner { get; }
		MESSAGE xMessage { get; }
		TRANSMISSION xTransmission { get; }
		CUSTOM xCustom { get; }

		DOCUMENT[] zDocument { get; }
		BARCODE[] zBarcode { get; }
	} //end interface
}
