using System.Collections.Generic;

namespace TaldaVan.Services.Entities
{
    /// <summary>
    /// What a send or save of a fax came to: whether a message went to the fax server, and the
    /// messages to show.
    /// </summary>
    public class SendFaxResults
    {
        private readonly List<string> resultsMessages = new List<string>();

        public bool FaxSent { get; set; }

        public IList<string> ResultsMessages
        {
            get { return resultsMessages; }
        }

        public void AddResultMessage(string message)
        {
            resultsMessages.Add(message);
        }
    }
}
