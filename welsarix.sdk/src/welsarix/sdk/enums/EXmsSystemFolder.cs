/*
 * System folder names whose values are the member names in upper case, split by a blank line after
 * Outbox.
 */
namespace welsarix.sdk.enums
{
	public struct EXmsSystemFolder
	{
		public const string Inbox = "INBOX";
		public const string Outbox = "OUTBOX";

		public const string Cancelled = "CANCELLED";
		public const string Failed = "FAILED";
		public const string Hold = "HOLD";
		public const string Trash = "TRASH";
		public const string Sent = "SENT";
	} //end structure
}
