/*
 * Exercises both providers from the command line. It logs in to the fax web service and prints the
 * user's address books and cover sheets. It then opens an XMS session, saves a held message with
 * one recipient and one TIFF, and looks for it among the drafts. It returns 1 when either login
 * fails and 0 otherwise.
 */
using System;
using System.Configuration;
using System.IO;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;

namespace TaldaVan.Services.Providers.Example
{
    /// <summary>
    /// ProvidersExample &lt;user&gt; &lt;password&gt; &lt;xms user&gt; &lt;xms password&gt; &lt;fax number&gt; &lt;tif file&gt;
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Needs six arguments; with fewer, reading the missing one throws.
        /// </summary>
        public static int Main(string[] args)
        {
            IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
            UserData user = faxCon.LoginUser(args[0], args[1]);
            if (user == null)
            {
                Console.WriteLine("Login failed.");
                return 1;
            }
            foreach (FaxAddressBook book in faxCon.GetAddressBooks(args[0], args[1]))
            {
                Console.WriteLine("Address book: " + book.AddressBookName + " (" + book.AddressBookType + ")");
            }
            foreach (string coverSheet in faxCon.GetCoverSheets(args[0], args[1]))
            {
                Console.WriteLine("Cover sheet: " + coverSheet);
            }

            IXmsApiProvider xms = (IXmsApiProvider)ProviderFactory.GetProvider<XmsApiProvider>();
            string info;
            // XmsServer and XmsPort come from the application settings; a missing or non-numeric
            // port throws in int.Parse.
            if (xms.CreateSession(ConfigurationManager.AppSettings["XmsServer"], int.Parse(ConfigurationManager.AppSettings["XmsPort"]), args[2], args[3], out info) != 0)
            {
                Console.WriteLine("XMS session failed: " + info);
                return 1;
            }
            xms.CreateHoldMessage("Example from " + user.displayName, "Saved by the providers' example", "EXAMPLE");
            xms.AddRecipient("Recipient", "", "", args[4], "");
            xms.AddDocument("TIF", Path.GetFileName(args[5]), args[5], false);
            string messageId = xms.SaveMessage();
            // Only the first 100 drafts are searched, so a saved message beyond them prints
            // nothing.
            foreach (FaxMessage draft in xms.GetDraftMessages(100))
            {
                if (draft.MessageId == messageId)
                {
                    Console.WriteLine("Saved message " + draft.MessageId + ": " + draft.Subject);
                }
            }
            return 0;
        }
    }
}
