using System;
using System.Collections.Generic;
using System.IO;

namespace TaldaVan.BusinessObjects
{
    public class PrintDriverLocalRecipient
    {
        public string Name { get; set; }
        public string FaxNumber { get; set; }
    }

    /// <summary>
    /// The recipient cookie the customer's web application leaves for the driver, read from the
    /// local recipient file: one cookie a line, as domain, name and value separated by tabs. The
    /// value is a query string of subject, tracking and recipient=name|fax entries, URL-encoded.
    /// </summary>
    public class PrintDriverLocalRecipientCollection
    {
        public const string LocalRecipientFile = @"c:\Gardetec\recipients.txt";

        private readonly Dictionary<string, PrintDriverLocalRecipient> recipients = new Dictionary<string, PrintDriverLocalRecipient>();

        public string Subject { get; private set; }
        public string Tracking { get; private set; }

        /// <summary>The cookie's recipients by fax number.</summary>
        public Dictionary<string, PrintDriverLocalRecipient> Recipients
        {
            get { return recipients; }
        }

        /// <summary>True when the cookie was found and names at least one recipient.</summary>
        public bool IsValid
        {
            get { return recipients.Count > 0; }
        }

        /// <summary>Reads the cookie of that name whose domain the URL's host ends with.</summary>
        public PrintDriverLocalRecipientCollection(Uri cookieUrl, string cookieName)
        {
            Subject = string.Empty;
            Tracking = string.Empty;
            if (!File.Exists(LocalRecipientFile)) return;
            foreach (string line in File.ReadAllLines(LocalRecipientFile))
            {
                string[] cookie = line.Split('\t');
                if (cookie.Length != 3 || cookie[1] != cookieName || !cookieUrl.Host.EndsWith(cookie[0].TrimStart('.'), StringComparison.OrdinalIgnoreCase)) continue;
                foreach (string pair in cookie[2].Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals < 0) continue;
                    string value = Uri.UnescapeDataString(pair.Substring(equals + 1).Replace('+', ' '));
                    switch (pair.Substring(0, equals))
                    {
                        case "subject":
                            Subject = value;
                            break;
                        case "tracking":
                            Tracking = value;
                            break;
                        case "recipient":
                            string[] recipient = value.Split('|');
                            if (recipient.Length == 2 && recipient[1].Length > 0)
                            {
                                recipients[recipient[1]] = new PrintDriverLocalRecipient { Name = recipient[0], FaxNumber = recipient[1] };
                            }
                            break;
                    }
                }
            }
        }

        public static void DeleteLocalRecipientFile()
        {
            File.Delete(LocalRecipientFile);
        }
    }
}
