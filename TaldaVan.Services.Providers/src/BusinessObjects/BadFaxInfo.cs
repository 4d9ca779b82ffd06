/*
 * Carries one failed delivery's IDs, the receiving fax number and the server's result and error
 * codes, with no behaviour of its own.
 */
namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// Why one delivery failed.
    /// </summary>
    public class BadFaxInfo
    {
        public long DeliveryId { get; set; }
        public long MessageId { get; set; }
        public string ReceiverFax { get; set; }
        public string ResultCode { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorInfo { get; set; }
    }
}
