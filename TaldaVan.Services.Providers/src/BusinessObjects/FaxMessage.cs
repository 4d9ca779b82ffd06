/*
 * Holds one fax message's identifiers, date, status, error details, sender and recipient fields,
 * page count and flags as settable properties, with no behaviour beyond its constructors.
 */
using System;
using System.Collections.Generic;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// One fax message as a folder list shows it: its first delivery, its status and its recipients.
    /// </summary>
    public class FaxMessage
    {
        public int DocumentId { get; set; }
        public string MessageId { get; set; }
        public string DeliveryId { get; set; }
        /// <summary>
        /// Because this is a DateTime value, a message built without a date holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DateSentDate { get; set; }
        public string Subject { get; set; }
        public string Reference { get; set; }
        public string Notes { get; set; }
        public string Status { get; set; }
        public bool IsRead { get; set; }
        public bool IsComplete { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorInfo { get; set; }
        public string ErrorInfoExtended { get; set; }
        public int PercentComplete { get; set; }
        public string Sender { get; set; }
        public string SenderFax { get; set; }
        public string SenderCompany { get; set; }
        public string Recipient { get; set; }
        public string RecipientFax { get; set; }
        public string RecipientCompany { get; set; }
        /// <summary>
        /// Starts as null under every constructor, so callers must assign a list before adding to
        /// it.
        /// </summary>
        public List<FaxContact> Recipients { get; set; }
        public int NumberPages { get; set; }
        public bool HasBarcodePage { get; set; }
        public bool IsStarred { get; set; }
        public bool IsSenderFavorite { get; set; }
        public bool IsRecipientFavorite { get; set; }

        public FaxMessage()
        {
        }

        /// <summary>
        /// Sets only the read flag, date, sender, page count and reference; the rest keep their
        /// defaults, such as false for the other flags and 0 for DocumentId.
        /// </summary>
        public FaxMessage(bool isRead, DateTime dateSentDate, string sender, int numberPages, string reference)
        {
            IsRead = isRead;
            DateSentDate = dateSentDate;
            Sender = sender;
            NumberPages = numberPages;
            Reference = reference;
        }

        /// <summary>
        /// Chains to the five-argument constructor, then also sets the star flag.
        /// </summary>
        public FaxMessage(bool isRead, DateTime dateSentDate, string sender, int numberPages, string reference, bool isStarred)
            : this(isRead, dateSentDate, sender, numberPages, reference)
        {
            IsStarred = isStarred;
        }
    }
}
