/*
 * Saves a fax as held messages on a remote messaging service without blocking the UI. SaveFax
 * hands a SendFaxHelper to a BackgroundWorker and shows the loading grid. On the worker thread,
 * TrySaveFax logs in, then creates, fills and saves one held message per recipient. The completion
 * handler, back on the UI thread, either raises the bubbling SaveFaxError event or shows the first
 * result message on the saved grid. The exit button raises SaveFaxExit so a containing element can
 * react.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Xml;
using TaldaVan.BusinessObjects;
using TaldaVan.PrinterDriver;
using TaldaVan.Services;
using TaldaVan.Services.Entities;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using System.Windows;
using System.Windows.Controls;

namespace TaldaVan.PrinterDriver.Controls
{
    /// <summary>
    /// Interaction logic for SaveFaxControl.xaml
    /// </summary>
    public partial class SaveFaxControl : UserControl
    {
        /// <summary>
        /// One worker per control instance, reused by every save; its handlers are attached once in
        /// the constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _backgroundWorker = new System.ComponentModel.BackgroundWorker();


        public SaveFaxControl()
        {
            InitializeComponent();
            // Registered once: a second registration of the same name for one owner type throws.
            if (SaveFaxErrorEvent == null)
                SaveFaxErrorEvent = EventManager.RegisterRoutedEvent("SaveFaxError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SaveFaxControl));
            if (SaveFaxExitEvent == null)
                SaveFaxExitEvent = EventManager.RegisterRoutedEvent("SaveFaxExit", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SaveFaxControl));
            // DoWork runs TrySaveFax off the UI thread. RunWorkerCompleted comes back on the
            // synchronization context of the thread that called RunWorkerAsync, which is why only
            // the completion handler touches controls.
            _backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_backgroundWorker_SaveFax);
            _backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_backgroundWorker_SaveFaxCompleted);
        }

        
        /// <summary>
        /// A BackgroundWorker rejects RunWorkerAsync while it is still busy, so this must not be
        /// called again until the completion handler has run.
        /// </summary>
        public void SaveFax(SendFaxHelper helper)
        {
             _backgroundWorker.RunWorkerAsync(helper);
            // The loading view is shown as soon as the job is queued; only the success path of the
            // completion handler switches back to the saved grid.
            this.grdLoadingGrid.Visibility = Visibility.Visible;
            this.grdSaveGrid.Visibility = Visibility.Hidden;
        }

        #region Events

        public static RoutedEvent SaveFaxErrorEvent;
        public event RoutedEventHandler SaveFaxError
        {
            add
            {
                AddHandler(SaveFaxErrorEvent, value);
            }
            remove
            {
                RemoveHandler(SaveFaxErrorEvent, value);
            }
        } // end

        /// <summary>
        /// Raised from the completion handler on the UI thread; the event bubbles from this control
        /// up through its ancestors.
        /// </summary>
        protected virtual void OnSaveFaxError()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();

            newEventArgs.RoutedEvent = SaveFaxErrorEvent;
            RaiseEvent(newEventArgs);
        }

        public static RoutedEvent SaveFaxExitEvent;
        public event RoutedEventHandler SaveFaxExit
        {
            add
            {
                AddHandler(SaveFaxExitEvent, value);
            }
            remove
            {
                RemoveHandler(SaveFaxExitEvent, value);
            }
        } // end

        protected virtual void OnSaveFaxExit()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();

            newEventArgs.RoutedEvent = SaveFaxExitEvent;
            RaiseEvent(newEventArgs);
        }


        #endregion

        #region Worker Methods

        protected void _backgroundWorker_SaveFax(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The helper given to RunWorkerAsync arrives as the argument, and whatever TrySaveFax
            // returns becomes e.Result for the completion handler.
            SendFaxHelper helper = (SendFaxHelper)e.Argument;
            e.Result = TrySaveFax(helper);
            
        }

        private void _backgroundWorker_SaveFaxCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SendFaxResults results = (SendFaxResults)e.Result;

            // On failure the loading grid stays visible and nothing else changes here; handlers of
            // SaveFaxError decide what happens next.
            if (results.FaxSent == false)
            {
                OnSaveFaxError();
                return;
            }

            // Only the first result message is shown. For example, if recipients A and B both
            // save, two messages exist and the label shows A's.
            if (results.ResultsMessages.Count > 0)
            {

                this.lblSavedMessageId.Content = results.ResultsMessages[0];
            }


            this.grdLoadingGrid.Visibility = Visibility.Hidden;
            this.grdSaveGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Runs on the worker thread. It opens one session, then for each recipient builds a
        /// separate held message in this order: create, add recipient, optional cover page, add
        /// document, save. Any exception ends the loop and returns a failed result.
        /// </summary>
        private SendFaxResults TrySaveFax(SendFaxHelper helper)
        {
            SendFaxResults returnResults = new SendFaxResults();

            string messageID;
            // Email address and locale are never filled in, so every recipient is added with empty
            // strings for them.
            string recipientName = string.Empty;
            string recipientCompany = string.Empty;
            string recipientEmailAddress = string.Empty;
            string recipientFaxNumber = string.Empty;
            string recipientLocale = string.Empty;
            string faxSubject = helper.FaxSubject;
            string faxNotes = helper.Notes;
            string serverTracking = helper.TrackingKey;
            // Every message gets the same attachment: the file at helper.DocumentPath, sent with a
            // fixed type and name and with the binary flag off.
            string documentType = "tif";
            string documentName = "fxPrinterDoc";
            string documentPath = helper.DocumentPath;
            bool binaryFile = false;
            // Credentials are read from application-wide properties that are shared with the rest
            // of the driver.
            string username = Application.Current.Properties["Username"].ToString();
            string password = Application.Current.Properties["Password"].ToString();
            string host = "xms-host.example";
            int port = 80;
            IXmsApiProvider provider;
            try
            {
                string errorDetails;
                provider = (IXmsApiProvider)ProviderFactory.GetProvider<XmsApiProvider>();
                // A non-zero code means the login failed; errorDetails then holds the reason,
                // which goes into the result message.
                int resultCode = provider.CreateSession(host, port, username, password, out errorDetails);
                if (resultCode != 0)
                {
                    returnResults.FaxSent = false;
                    returnResults.AddResultMessage("Login failed - " + errorDetails);
                    return returnResults;
                }

                // Keeps the first non-empty message ID so the application's annotation keys can be
                // tied to it; it stays empty if no save returns an ID.
                string firstMessageId = string.Empty;
                foreach (FaxContact fc in helper.Recipients)
                {
                    recipientName = fc.ContactName;
                    recipientCompany = fc.CompanyName;
                    recipientFaxNumber = fc.FaxNumber;

                    provider.CreateHoldMessage(faxSubject, faxNotes, serverTracking);
                    provider.AddRecipient(recipientName, recipientCompany, recipientEmailAddress, recipientFaxNumber, recipientLocale);
                    // A cover-page value of "None" means no cover page is added.
                    if (!helper.CoverPage.Equals("None"))

                    {
                        provider.AddCoverPage(helper.CoverPage);
                    }
                    provider.AddDocument(documentType, documentName, documentPath, binaryFile);
                    messageID = provider.SaveMessage();

                    // An empty ID adds no message and leaves FaxSent unchanged. One successful
                    // recipient among several therefore still counts as sent, unless a later
                    // exception sets it back to false.
                    if (messageID.Length > 0)
                    {
                        returnResults.FaxSent = true;
                        returnResults.AddResultMessage("Gardetec Server MessageId = " + messageID);
                        if (firstMessageId == string.Empty)
                        {
                            firstMessageId = messageID;
                        }
                    }
                }
                ((App)Application.Current).UpdateAnnotationKeys(firstMessageId);
            } // end try
            catch (System.Exception ex)
            {
                // recipientName holds the recipient being processed when the error occurred. It is
                // empty when the failure came before the loop, so the message then starts with the
                // dash.
                returnResults.FaxSent = false;
                returnResults.AddResultMessage(recipientName + " - " + ex.Message);
                return returnResults;
            }
            return returnResults;
        }


        #endregion

        /// <summary>
        /// Only raises SaveFaxExit; hiding or removing the control is left to whoever handles the
        /// bubbled event.
        /// </summary>
        private void btnSavedExit_Click(object sender, RoutedEventArgs e)
        {
            OnSaveFaxExit();
        }
    }
}
