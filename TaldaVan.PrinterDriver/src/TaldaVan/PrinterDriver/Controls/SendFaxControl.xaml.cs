/*
 * Sends a filled-in fax through the XMS API provider on a BackgroundWorker and shows its message
 * ID on success. SendFax starts the worker and switches to the loading grid. TrySendFax opens a
 * session with the stored Username and Password and builds one message with every recipient, the
 * optional cover page and the printed TIFF. It then sends the message and ties the document's
 * signatures to the new message ID through App. The completion handler either raises SendFaxError
 * or shows the sent grid, whose exit button raises SendFaxExit.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using TaldaVan.BusinessObjects;
using TaldaVan.Services.Entities;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;

namespace TaldaVan.PrinterDriver.Controls
{
    /// <summary>
    /// Interaction logic for SendFaxControl.xaml: sends the fax as one message to every recipient,
    /// through XmsApiProvider on the same fax server the save uses.
    /// </summary>
    public partial class SendFaxControl : UserControl
    {
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();

        public SendFaxControl()
        {
            InitializeComponent();
            if (SendFaxErrorEvent == null)
                SendFaxErrorEvent = EventManager.RegisterRoutedEvent("SendFaxError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SendFaxControl));
            if (SendFaxExitEvent == null)
                SendFaxExitEvent = EventManager.RegisterRoutedEvent("SendFaxExit", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SendFaxControl));
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_SendFax);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_SendFaxCompleted);
        }

        public void SendFax(SendFaxHelper helper)
        {
            // This throws if a send is still running; the grids switch only after the worker has
            // started.
            _backgroundWorker.RunWorkerAsync(helper);
            this.grdLoadingGrid.Visibility = Visibility.Visible;
            this.grdSentGrid.Visibility = Visibility.Hidden;
        }

        #region Events

        public static RoutedEvent SendFaxErrorEvent;
        public event RoutedEventHandler SendFaxError
        {
            add { AddHandler(SendFaxErrorEvent, value); }
            remove { RemoveHandler(SendFaxErrorEvent, value); }
        }

        public static RoutedEvent SendFaxExitEvent;
        public event RoutedEventHandler SendFaxExit
        {
            add { AddHandler(SendFaxExitEvent, value); }
            remove { RemoveHandler(SendFaxExitEvent, value); }
        }

        #endregion

        #region Worker Methods

        private void _backgroundWorker_SendFax(object sender, DoWorkEventArgs e)
        {
            e.Result = TrySendFax((SendFaxHelper)e.Argument);
        }

        private void _backgroundWorker_SendFaxCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SendFaxResults results = (SendFaxResults)e.Result;
            // On failure the loading grid stays visible and no message is shown; the host handles
            // SendFaxError.
            if (results.FaxSent == false)
            {
                RaiseEvent(new RoutedEventArgs(SendFaxErrorEvent));
                return;
            }
            // On success the first result message is the message ID line added in TrySendFax.
            this.lblSentMessageId.Content = results.ResultsMessages[0];
            this.grdLoadingGrid.Visibility = Visibility.Hidden;
            this.grdSentGrid.Visibility = Visibility.Visible;
        }

        private SendFaxResults TrySendFax(SendFaxHelper helper)
        {
            SendFaxResults returnResults = new SendFaxResults();
            string host = "xms-host.example";
            int port = 80;
            try
            {
                string errorDetails;
                IXmsApiProvider provider = (IXmsApiProvider)ProviderFactory.GetProvider<XmsApiProvider>();
                // A nonzero return means the session failed; the error text becomes the only
                // result message and nothing is sent.
                if (provider.CreateSession(host, port, Application.Current.Properties["Username"].ToString(), Application.Current.Properties["Password"].ToString(), out errorDetails) != 0)
                {
                    returnResults.AddResultMessage("Login failed - " + errorDetails);
                    return returnResults;
                }

                provider.CreateMessage(helper.FaxSubject, helper.Notes, helper.TrackingKey);
                foreach (FaxContact recipient in helper.Recipients)
                {
                    provider.AddRecipient(recipient.ContactName, recipient.CompanyName, string.Empty, recipient.FaxNumber, string.Empty);
                }
                // Any value other than "None" is taken as a cover page name. A null CoverPage
                // throws here and is reported by the catch as a failed send.
                if (!helper.CoverPage.Equals("None"))
                {
                    provider.AddCoverPage(helper.CoverPage);
                }
                provider.AddDocument("tif", "fxPrinterDoc", helper.DocumentPath, false);
                string messageId = provider.SendMessage();

                // An empty message ID counts as not sent, and UpdateAnnotationKeys returns early
                // on it, so the signatures stay unsaved for App to clean from the annotation log
                // on close.
                returnResults.FaxSent = messageId.Length > 0;
                returnResults.AddResultMessage("Gardetec Server MessageId = " + messageId);
                ((App)Application.Current).UpdateAnnotationKeys(messageId);
            }
            catch (Exception ex)
            {
                // Any exception, including one from updating the annotation log after a send,
                // reports the fax as not sent with the exception's message.
                returnResults.FaxSent = false;
                returnResults.AddResultMessage(ex.Message);
            }
            return returnResults;
        }

        #endregion

        private void btnSentExit_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(SendFaxExitEvent));
        }
    }
}
