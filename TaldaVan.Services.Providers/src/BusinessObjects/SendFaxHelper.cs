using System.Collections.Generic;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// A fax as the driver's main screen fills it in, for sending or saving.
    /// </summary>
    public class SendFaxHelper
    {
        private readonly List<FaxContact> recipients = new List<FaxContact>();

        public string CoverPage { get; set; }
        public string DocumentPath { get; set; }
        public string FaxSubject { get; set; }
        public string Notes { get; set; }
        public string TrackingKey { get; set; }

        public IList<FaxContact> Recipients
        {
            get { return recipients; }
        }

        public void AddRecipient(FaxContact recipient)
        {
            recipients.Add(recipient);
        }
    }
}
