using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Collections.ObjectModel;
using System.ComponentModel;


using TaldaVan.Services.Providers;
using TaldaVan.Services.Interface;

using TaldaVan.BusinessObjects;

using System.Net;

using System.IO;
using System.Collections;
using System.Diagnostics;

namespace TaldaVan.PrinterDriver
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        BackgroundWorker _backgroundWorkerSave = new BackgroundWorker();


        private enum ControlValidationFailed
        {
            None = 0,
            Recipients = 1,
        }

        private ObservableCollection<FaxContact> _RecipientCollection = new ObservableCollection<FaxContact>();
        public ObservableCollection<FaxContact> RecipientCollection {
            get { return _RecipientCollection; }
        }
        private ObservableCollection<System.Windows.Media.Imaging.BitmapSource> _ThumbnailCollection = new ObservableCollection<System.Windows.Media.Imaging.BitmapSource>();
        public ObservableCollection<System.Windows.Media.Imaging.BitmapSource> ThumbnailCollection
        {
            get { return _ThumbnailCollection; }
        }
        private const int maxNotesChars = 80;
        private const bool deleteTempFile = true;

        private bool attachMoreToFax;

        private int numberOfPages;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MainWindow()
        {
            // Set up the Window
            InitializeComponent();


            //Get the version of the current application.

            //Default our version text.
            tbVersion.Text = "Version - Unknown";

            //This string contains the seperator character
            string pattern = ".";
            
            //This string is used to get the version number
            string strAssemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
            //This is the parser variable. It is able to retrieve each version element individually.
            string[] strAssemblyVersionTokens = strAssemblyVersion.Split(pattern.ToCharArray());
           
            //Verify we have enough version elements for our version text
            if (strAssemblyVersionTokens.Count() >= 3)
            {
                tbVersion.Text = "Version " + String.Format("{0}.{1}.{2}",strAssemblyVersionTokens[0],strAssemblyVersionTokens[1],strAssemblyVersionTokens[2]);
            }


            // Hook into the login control
            lgnLoginControl.LoginCompleted += new RoutedEventHandler(lgnLoginControl_LoginCompleted);
            lgnLoginControl.LoginError += new RoutedEventHandler(lgnLoginControl_LoginError);
            // Hook into the send fax control
            sndSendFaxControl.SendFaxError += new RoutedEventHandler(sndSendFaxControl_SendFaxError);
            sndSendFaxControl.SendFaxExit += new RoutedEventHandler(sndSendFaxControl_SendFaxExit);
            // Hook into the save fax control
            savSaveFaxControl.SaveFaxError += new RoutedEventHandler(savSaveFaxControl_SaveFaxError);
            // Save exit uses the same handler as send exit, so finishing a save also closes the
            // window.
            savSaveFaxControl.SaveFaxExit += new RoutedEventHandler(sndSendFaxControl_SendFaxExit);
            // Hook into the add recipients control
            addAddRecipientsControl.AddRecipientCancel += new RoutedEventHandler(addAddRecipientsControl_AddRecipientCancel);
            addAddRecipientsControl.AddRecipientOkay += new RoutedEventHandler(addAddRecipientsControl_AddRecipientOkay);

            // Hook into the attach more to fax events.

            attachMoreControl.AttachMoreAddAnotherCompleted += new RoutedEventHandler(attachMoreControl_AttachMoreAddAnotherCompleted);
            attachMoreControl.AttachMoreContinueCompleted += new RoutedEventHandler(attachMoreControl_AttachMoreContinueCompleted);
            attachMoreControl.AttachMoreCancelCompleted += new RoutedEventHandler(attachMoreControl_AttachMoreCancelCompleted);
            // Set the document preview
            LoadThumbnails();
            lstThumbnails.ItemsSource = ThumbnailCollection;
            lstThumbnails.SelectedIndex = 0;
            attachMoreControl.SetDocumentPageCount(_ThumbnailCollection.Count);
            
            //Test if the user preferences exist
            ReadUserXmlFile();

            // Only the "Ixvoro" install value changes the password labels to a pin; every other
            // value, including an empty one, uses the password wording.
            String localInstall = DriverCustomization.GetLocalInstallValue();
            switch (localInstall)
            {
                case "Ixvoro":
                    lgnLoginControl.lblPassword.Text = "Pin:";
                    lgnLoginControl.hlForgotPasswordText.Text = "Forgot your pin?";
                    break;
                default:
                    lgnLoginControl.lblPassword.Text = "Password:";
                    lgnLoginControl.hlForgotPasswordText.Text = "Forgot your password?";
                    break;
            }
          
          
        }

        void attachMoreControl_AttachMoreContinueCompleted(object sender, RoutedEventArgs e)
        {
            ShowMainWindow();
        }

        void attachMoreControl_AttachMoreAddAnotherCompleted(object sender, RoutedEventArgs e)
        {
            this.attachMoreToFax = true;

            // Close out the driver.  Temp file is not cleaned up on close.
            ((App)(Application.Current)).Shutdown();
        }

        void attachMoreControl_AttachMoreCancelCompleted(object sender, RoutedEventArgs e)
        {
            this.attachMoreToFax = false;

            // Close out the driver.
            ((App)(Application.Current)).Shutdown();
        }

        void addAddRecipientsControl_AddRecipientOkay(object sender, RoutedEventArgs e)
        {
            // Set the Recipient List to go to the list box            
            _RecipientCollection = new ObservableCollection<FaxContact>(addAddRecipientsControl.GetRecipients());
            // The add recipients control returns a whole new list, which replaces the old
            // collection, so the list view must be rebound.
            lstRecipients.ItemsSource = RecipientCollection;

            TransitionGrids(grdMainGrid);
        }

        void addAddRecipientsControl_AddRecipientCancel(object sender, RoutedEventArgs e)
        {           
            TransitionGrids(grdMainGrid);
        }

        void savSaveFaxControl_SaveFaxError(object sender, RoutedEventArgs e)
        {
            RaiseErrorScreen(this.grdMainGrid.Name, "An error has occured while attempting to save the fax.  Please check the data you have entered and try again.", "Error Saving Fax");
        }

        void sndSendFaxControl_SendFaxExit(object sender, RoutedEventArgs e)
        {
            // Exit the printer driver.
            this.Close();
        }

        void sndSendFaxControl_SendFaxError(object sender, RoutedEventArgs e)
        {
            RaiseErrorScreen(this.grdMainGrid.Name, "An error has occured while attempting to send the fax.  Please check the data you have entered and try again.", "Error Sending Fax");
        }

        void lgnLoginControl_LoginError(object sender, RoutedEventArgs e)
        {
            RaiseErrorScreen(this.grdLoginGrid.Name, "Invalid Login.  Please try again.", "Invalid Login");
        }

        void lgnLoginControl_LoginCompleted(object sender, RoutedEventArgs e)
        {
            // Determine if this is an automatic login
            bool bAutoLogin = Convert.ToBoolean(Application.Current.Properties["IsAutoLogin"]);

            // When customization forces a manual login, an automatic login from user.xml is undone
            // at once and the login screen is shown.
            if (bAutoLogin && DriverCustomization.Get().ForceLogin)
            {
                LogOutCurrentUser();
                return;
            }

            // Without the attach more screen the user goes straight to the main screen.
            if (DriverCustomization.Get().DisableAttachMore)
            {
                ShowMainWindow();
                return;
            }


            this.TransitionGrids(grdAttachMore);    // Show the attach more screen
        }
        private IList<string> GetCoverSheets()
        {
            IWebServiceProvider svcWebServiceProvider = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
            return svcWebServiceProvider.GetCoverSheets(Application.Current.Properties["Username"].ToString(), Application.Current.Properties["Password"].ToString());
        }


        private IList<string> GetCoverSheetDefault()
        {
            IWebServiceProvider svcWebServiceProvider = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
            return svcWebServiceProvider.GetCoverSheetDefault(Application.Current.Properties["Username"].ToString(), Application.Current.Properties["Password"].ToString());
        }

        public void ReadUserXmlFile()
        {
            try
            {
                //Get the user preferences
                string userXmlFile = "c:\\Gardetec\\user.xml";
                UserSettings userSettings = XmlHelper.ReadUserXmlFile(userXmlFile);

                //Update the local installation values from file created by SFM.
                string localXmlFile = "c:\\Gardetec\\local.xml";
                userSettings = XmlHelper.ReadLocalInstallXmlFile(userSettings, localXmlFile);
                
                //Update the application variables from user settings.
                Application.Current.Properties["Server"] = userSettings.Server;
                Application.Current.Properties["FullName"] = userSettings.FullName;
                // IsAutoLogin defaults to false and is only set to true just before an automatic
                // login, so LoginCompleted can tell the two paths apart.
                Application.Current.Properties["IsAutoLogin"] = false;
                Application.Current.Properties["LocalInstallValue"] = userSettings.LocalInstallValue;

                //Check to see if the user is logged in
                if (userSettings.Username == "")
                {
                    TransitionGrids(grdLoginGrid);
                }
                else
                {
                    //Autologin
                    Application.Current.Properties["IsAutoLogin"] = true;
                    lgnLoginControl.AttemptLogin(userSettings.Username, userSettings.Password);
                    TransitionGrids(grdLoadingGrid);
                }
            }
            catch (Exception ex)
            {
                //Show the login screen on xml exception
                RaiseErrorScreen(this.grdLoginGrid.Name, "An error occured while loading your User.xml file.  Please log in manually.", "User File Read Error");
            }
        }

        private void ProcessDriverCustomizations()
        {
            string faxCofLogoPack = "pack://application:,,,/TaldaVan.PrinterDriver;component/Images/lgo_gardetec_140_47.png";
            string faxCofIconPack = "pack://application:,,,/TaldaVan.PrinterDriver;component/Images/ico_shield_32_32.ico";
            string promoImagePack = "http://promo.example/PrinterDriverDownload/PrinterDriverPromoLinkRoute/promo.png";

            try
            {
                ImageSourceConverter imgConverter = new ImageSourceConverter();
                this.Icon = imgConverter.ConvertFromString(faxCofIconPack) as ImageSource;
                imgLowerLeft.Source = imgConverter.ConvertFromString(faxCofLogoPack) as ImageSource;
                if (!DriverCustomization.Get().ChangeLogo)
                {
                    //try and find our promo image
                    try
                    {
                        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(promoImagePack);
                        using HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                        Stream stream = resp.GetResponseStream();
                        // The promo image replaces the logo only if the server answers with an
                        // image content type; any failure keeps the logo loaded above.
                        if (resp.ContentType.StartsWith("image"))
                        {
                            // The converter loads the image again from the URL itself, so the
                            // promo server is requested twice.
                            ImageSource promoImg = imgConverter.ConvertFromString(promoImagePack) as ImageSource;
                            imgLowerLeft.Source = promoImg;
                            imgLowerLeft.Width = 312;
                            imgLowerLeft.Height = 112;
                            MarketLink.NavigateUri = new Uri("http://promo.example/PrinterDriverDownload/PrinterDriverPromoLinkRoute/");
                           
                        }
                    }
                    catch
                    {
                        //no promo image found, or server not available
                    }
                }
            }
            catch
            {
            }

            // A custom logo and icon are loaded by ImageFilename as .gif and .ico; if either is
            // missing the conversion throws, and the default images set above stay.
            if (DriverCustomization.Get().ChangeLogo)
            {
                string imageFileName = DriverCustomization.Get().ImageFilename;
                faxCofLogoPack = String.Format("pack://application:,,,/TaldaVan.PrinterDriver;component/Images/{0}.gif", imageFileName);
                faxCofIconPack = String.Format("pack://application:,,,/TaldaVan.PrinterDriver;component/Images/{0}.ico", imageFileName);
                // The link target is cleared so a custom logo never opens the promo page.
                MarketLink.NavigateUri = null;
                try
                {
                    ImageSourceConverter imgConverter1 = new ImageSourceConverter();
                    imgConverter1.ConvertFromString(faxCofIconPack);
                    imgConverter1.ConvertFromString(faxCofLogoPack);

                    this.Icon = new ImageSourceConverter().ConvertFromString(faxCofIconPack) as ImageSource;
                    imgLowerLeft.Source = new ImageSourceConverter().ConvertFromString(faxCofLogoPack) as ImageSource;
                }
                catch { }



            }

           

            btnAddRecipients.Visibility = System.Windows.Visibility.Visible;
            if (DriverCustomization.Get().DisableAddRecipients)
            {
                btnAddRecipients.Visibility = System.Windows.Visibility.Collapsed;
            }

            btnSend.IsEnabled = true;
            if (DriverCustomization.Get().RequireSigningBeforeSending)
            {
                btnSend.IsEnabled = false;
            }

            btnSave.Visibility = System.Windows.Visibility.Visible;
            if (DriverCustomization.Get().DisableSaveFax)
            {
                btnSave.Visibility = System.Windows.Visibility.Collapsed;
            }

            txtSubject.IsEnabled = true;
            if (DriverCustomization.Get().DisableSubject)
            {
                txtSubject.IsEnabled = false;
            }

            txtTracking.IsEnabled = true;
            if (DriverCustomization.Get().DisableTracking)
            {
                txtTracking.IsEnabled = false;
            }
            

            if (DriverCustomization.Get().HideNotes)
            {
                txtNotes.Visibility = System.Windows.Visibility.Collapsed;
                lstCoverPage.Margin = new System.Windows.Thickness(0, 5, 0, 5);
            }
            if (DriverCustomization.Get().HideCoverPage)
            {
                // With the cover page hidden, "None" is selected so a send or save never uses a
                // cover sheet.
                lstCoverPage.SelectedValue = "None";
                lstCoverPage.Visibility = System.Windows.Visibility.Collapsed;
                tbCoverPage.Visibility = System.Windows.Visibility.Collapsed;
                //set the margin for the tracking number
                txtTracking.Margin = new Thickness(0, 5, 0, 5);
            }

            /* Set the default recipients from the IE cookie set by the web application.  If the cookie
             * is not found or the server parameters have not be set, then use the default provided by 
             * the web service.  Also set the default subject from the IE cookie.
             */
            if (DriverCustomization.Get().DefaultRecipientsFromIECookie)
            {
                IList<FaxContact> recipients = new List<FaxContact>();

                //Get the list of recipients from the IE cookie (if available)
                ICustomerCustomizationProvider customerCustomizationProvider = (ICustomerCustomizationProvider)ProviderFactory.GetProvider<CustomerCustomizationProvider>();
                Uri cookieUrl = new Uri(DriverCustomization.Get().CookieDomainURL);
                String cookieName = DriverCustomization.Get().CookieName;
                TaldaVan.BusinessObjects.PrintDriverLocalRecipientCollection localRecipient = new TaldaVan.BusinessObjects.PrintDriverLocalRecipientCollection(cookieUrl, cookieName);

                // Only a valid cookie supplies recipients, subject and tracking; otherwise the
                // customer default recipients are used and subject and tracking are left
                // unchanged.
                if (localRecipient.IsValid)
                {
                    foreach (TaldaVan.BusinessObjects.PrintDriverLocalRecipient printDriverLocalRecipients in localRecipient.Recipients.Values)
                    {
                        recipients.Add
                            (
                            new TaldaVan.BusinessObjects.FaxContact(printDriverLocalRecipients.Name, printDriverLocalRecipients.FaxNumber, "")
                            );
                    }
                    _RecipientCollection = new ObservableCollection<FaxContact>(recipients);

                    if (localRecipient.Subject.Length > 0)
                    {
                        txtSubject.Text = localRecipient.Subject;

                        if (DriverCustomization.Get().PrefixSubjectWithUserFirstLastName)
                        {
                            // "[comma]" in the cookie subject is turned back into a real comma;
                            // the first and last name is appended after " - " when the
                            // customization asks for it.
                            txtSubject.Text = localRecipient.Subject.Replace("[comma]", ",") + " - " + GetUserFirstNameLastName();
                        }
                        else
                        {
                            txtSubject.Text = localRecipient.Subject.Replace("[comma]", ",");
                        }
                        
                    }
                    if (localRecipient.Tracking.Length > 0)
                    {

                        if (DriverCustomization.Get().TrackingConvertFromBase64)
                        {
                            try 
                            {
                                // The tracking value is Base64-decoded with the system default
                                // code page; if decoding fails the error is logged and the
                                // tracking box is left empty.
                                txtTracking.Text = Encoding.Default.GetString(Convert.FromBase64String(localRecipient.Tracking));
                            }
                            catch(Exception ex)
                            {
                                (Application.Current as App).LogExceptionDetails(ex);
                                txtTracking.Text = "";
                            }
                        
                        }
                        else
                        {
                            txtTracking.Text = localRecipient.Tracking;
                        }
                        
                    }

                }
                else
                {
                    //Get all of the recipients for the current customer.
                    recipients = customerCustomizationProvider.GetCustomerDefaultRecipients(Application.Current.Properties["Username"].ToString(), Application.Current.Properties["Password"].ToString());
                    _RecipientCollection = new ObservableCollection<FaxContact>(recipients);
                }
                
                lstRecipients.ItemsSource = RecipientCollection;
                //Delete the local cookie
                PrintDriverLocalRecipientCollection.DeleteLocalRecipientFile();
            }
        }

        private string GetUserFirstNameLastName()
        {
            string fullName = (string)Application.Current.Properties["Username"];

            try {

                string firstName;
                string lastName;
                string emailAddress;
                string awayMessage;

                IWebServiceProvider svcWebServiceProvider = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                long userId = (long)Application.Current.Properties["UserId"];
                Boolean userFound = svcWebServiceProvider.GetUserInformation(userId, out firstName, out lastName, out emailAddress, out awayMessage);

                if (userFound)
                {
                    // The name falls back to the username when the lookup returns false or throws.
                    fullName = string.Concat(firstName, ' ', lastName);
                }

            }catch(Exception ex){
                (Application.Current as App).LogExceptionDetails(ex);
            }


            return fullName;
        }

        /// <summary>
        /// Show the main screen, after loading is complete.
        /// </summary>
        void ShowMainWindow()
        {
            String fullName;
            if (Application.Current.Properties["FullName"] == null)
                fullName = string.Empty;
            else
                fullName = Application.Current.Properties["FullName"].ToString();

            // FullName is used when it has text; a null or empty FullName falls back to the
            // username.
            fullName = String.IsNullOrEmpty(fullName) ? Application.Current.Properties["Username"].ToString() : Application.Current.Properties["FullName"].ToString();
            lblUsername.Content = "Hi, " + fullName;


            // Add the user choices for cover sheets
            lstCoverPage.Items.Clear();
            IList<string> listCoverSheets = GetCoverSheets();
            foreach (string sCoverSheet in listCoverSheets)
            {
                lstCoverPage.Items.Add(sCoverSheet);
            }
            // "None" is always the last option and the initial selection, so a cover page is
            // selected even when the service returns no cover sheets.
            lstCoverPage.Items.Add("None");

            //Add the user choice for default cover sheets
            IList<string> listCoverSheetDefault = GetCoverSheetDefault();
            lstCoverPage.SelectedValue = "None";
            if (listCoverSheetDefault.Count > 0)
            {
                // The default list is sorted in place through an adapter, so the alphabetically
                // first default is chosen; it is selected only if it also appears among the user's
                // cover sheets.
                ArrayList.Adapter((IList)listCoverSheetDefault).Sort();
                String strCoverSheetDefault = listCoverSheetDefault[0];

                //Select the first document in the default cover sheet, if it exists.
                foreach (String item in lstCoverPage.Items)
                {
                    if (item == strCoverSheetDefault)
                    {
                        lstCoverPage.SelectedValue = strCoverSheetDefault;
                        break;
                    }
                }
            }

           

            // Customizations run after the cover list is filled so that hiding the cover page can
            // force "None" over the default chosen here.
            ProcessDriverCustomizations();     // Broken out for clarity
            TransitionGrids(grdMainGrid);

        }
        #region Event Handlers

        private void HandleRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            string loc = e.Uri.ToString();

            // The sign-out link uses the marker "sign_out" as its NavigateUri; every other link is
            // opened with the shell.
            if (loc == "sign_out")
            {
                LogOutCurrentUser();
            }
            else
            {
                ProcessStartInfo psi = new ProcessStartInfo(loc);
                Process.Start(psi);
            }
            e.Handled = true;
        }

        /// <summary>
        /// The loading grid is shown first and hidden last, so every grid is hidden before the
        /// requested one is made visible; exactly one grid is visible afterwards.
        /// </summary>
        private void TransitionGrids(Grid GridToDisplay)
        {
            // Hide all the grids
            grdLoadingGrid.Visibility = Visibility.Visible;
            grdErrorGrid.Visibility = Visibility.Hidden;
            grdMainGrid.Visibility = Visibility.Hidden;
            grdLoginGrid.Visibility = Visibility.Hidden;
            grdSentGrid.Visibility = Visibility.Hidden;
            grdSaveGrid.Visibility = Visibility.Hidden;
            grdAddRecipientsGrid.Visibility = Visibility.Hidden;
            grdAttachMore.Visibility = Visibility.Hidden;
            grdLoadingGrid.Visibility = Visibility.Hidden;

            

            //Set the Grid to display
            GridToDisplay.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// CurrentGrid is a grid Name, not the grid itself, because it is kept as the content of a
        /// hidden label and compared by name when the error is closed.
        /// </summary>
        private void RaiseErrorScreen(string CurrentGrid, string ErrorDetails, string ErrorHeadingText)
        {
            // Set the text of any error labels
            lblErrorDetails.Content = ErrorDetails;
            lblErrorHeading.Content = ErrorHeadingText;

            // Set the Grid we are transitioning from
            lblPreviousGrid.Content = CurrentGrid;

            // Transition Grids
            TransitionGrids(grdErrorGrid);
        }

        private void ExitApplication(bool DeleteTempFile)
        {
            imgDocumentPreview.Source = null;
            // The preview and thumbnail references are dropped before closing so the images no
            // longer reference the document when the application closes and may delete it.
            _ThumbnailCollection = null;
            lstThumbnails.ItemsSource = null;

            // Exit the application
            ((App)(Application.Current)).PerformApplicationClose(DeleteTempFile);
        }

        /// <summary>
        /// The session values are cleared before the settings file is written, so user.xml is saved
        /// with empty credentials and the next start shows the login screen.
        /// </summary>
        private void LogOutCurrentUser()
        {
            lgnLoginControl.ClearOutFields();
            lgnLoginControl.SetVisible();
            TransitionGrids(grdLoginGrid);

            Application.Current.Properties["Username"] = String.Empty;
            Application.Current.Properties["Password"] = String.Empty;
            Application.Current.Properties["FullName"] = String.Empty;
            // UserId is set to a string here, while GetUserFirstNameLastName casts it to long;
            // that cast throws until a login stores a number again, and the exception is caught
            // and logged there.
            Application.Current.Properties["UserId"] = String.Empty;
            Application.Current.Properties["IsAutoLogin"] = false;

            //Write the users preferences to file.
            UserSettings userSettings = new UserSettings();
            userSettings.Username = Application.Current.Properties["Username"].ToString();
            userSettings.Password = Application.Current.Properties["Password"].ToString();
            userSettings.FullName = Application.Current.Properties["FullName"].ToString();
            XmlHelper.SaveUserXmlFile("c:\\Gardetec\\user.xml", userSettings);

            //take back the customer's customization
            DriverCustomization.RemoveDriverCustomization();
        }

        /// <summary>
        /// Used to validate the Recipient List
        /// </summary>
        private ControlValidationFailed ValidateForm()
        {
            // Check and see that they have at least one Recipient
            bool validateRecipients = (RecipientCollection.Count <= 0);
            // A send or save needs at least one recipient; an empty list stops it with an error
            // screen.
            if (validateRecipients)
            {
                return ControlValidationFailed.Recipients;
            }

            return ControlValidationFailed.None;
        }

        /// <summary>
        /// Create and populate a SendFaxHelper object
        /// </summary>
        /// <returns></returns>
        private SendFaxHelper CreateFaxHelper()
        {
            SendFaxHelper faxHelper = new SendFaxHelper();
            // SelectedValue is set to "None" or a listed sheet in ShowMainWindow, so it is not
            // null when the form is sent.
            faxHelper.CoverPage = lstCoverPage.SelectedValue.ToString();
            faxHelper.DocumentPath = Application.Current.Properties["DocumentPath"].ToString();
            faxHelper.FaxSubject = txtSubject.Text;
            faxHelper.Notes = txtNotes.Text;
            faxHelper.TrackingKey = txtTracking.Text;
            foreach (FaxContact rec in _RecipientCollection)
            {
                faxHelper.AddRecipient(rec);
            }
            return faxHelper;
        }
        #endregion
       

        private void btnSign_Click(object sender, RoutedEventArgs e)
        {
            DigitalSignature digitalSignature = new DigitalSignature();
            digitalSignature.DoModal(_ThumbnailCollection);
            int selectedIndex = lstThumbnails.SelectedIndex;
            LoadThumbnails();
            // LoadThumbnails replaced the collection, so the list is rebound to show the signed
            // pages, the selection kept, and the preview reloaded from the file.
            lstThumbnails.ItemsSource = ThumbnailCollection;
            lstThumbnails.SelectedIndex = selectedIndex;
            LoadTiffImage(lstThumbnails.SelectedIndex + 1);

            // Send is enabled only once at least one signature has been burned in, matching the
            // disabled state set when the customizations were applied.
            if (DriverCustomization.Get().RequireSigningBeforeSending)
            {
                if (DriverCustomization.Get().SignaturesBurnedIn > 0)
                {
                    btnSend.IsEnabled = true;
                }
                else
                {
                    btnSend.IsEnabled = false;
                }

            }

        }

        private void txtNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            grdErrorGrid.Visibility = Visibility.Hidden;
            // lblPreviousGrid holds the name of the grid the error came from; only a login error
            // returns to the login screen, every other error returns to the main screen.
            if (lblPreviousGrid.Content.ToString() == this.grdLoginGrid.Name)
            {
                lgnLoginControl.ClearOutPassword();
                lgnLoginControl.SetVisible();
                TransitionGrids(grdLoginGrid);
            }
            else
            {
                TransitionGrids(grdMainGrid);
            }
        }


        /// <summary>
        /// Event handler for when the document is clicked on.
        /// Opens the digital signature control in view only mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgDocumentPreview_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DigitalSignature digitalSignature = new DigitalSignature();
            digitalSignature.ViewOnly();
            digitalSignature.DoModal(_ThumbnailCollection);
        }
        
        /// <summary>
        /// Event handler for when add recipients button is clicked
        /// Puts the add recipient control into focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddRecipients_Click(object sender, RoutedEventArgs e)
        {
            addAddRecipientsControl.LoadRecipients(new List<FaxContact>(RecipientCollection));
            addAddRecipientsControl.ShowAddRecipients();
            TransitionGrids(grdAddRecipientsGrid);
        }
        /// <summary>
        /// The event that happens when remove selected button is clicked
        /// Removes a name from the recipient list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveSelected_Click(object sender, RoutedEventArgs e)
        {
            // Remove selected items in the list view
            List<FaxContact> removeList = new List<FaxContact>();

            foreach (FaxContact selectedRecipient in lstRecipients.SelectedItems)
            {
                removeList.Add(selectedRecipient);
            }

            foreach (FaxContact removeRecipient in removeList)
            {
                // Items are copied out first because removing from the collection while
                // enumerating SelectedItems would change that enumeration.
                RecipientCollection.Remove(removeRecipient);
            }
            lstRecipients.ItemsSource = RecipientCollection;
        }
        
        /// <summary>
        /// When the send button is pressed, the fax is sent to the web service.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            ControlValidationFailed validation = ValidateForm();

            if (!validation.Equals(ControlValidationFailed.None))
            {
                switch(validation)
                {
                   
                    case ControlValidationFailed.Recipients:
                    {
                        RaiseErrorScreen(this.grdMainGrid.Name, "You must enter at least one Recipient.  Your fax has not been sent.", "Missing Recipient");
                        break;
                    }
                }
                return;
            }
            
            TransitionGrids(grdSentGrid);
            sndSendFaxControl.SendFax(CreateFaxHelper());
        }

        /// <summary>
        /// Load the next page of the tiff in the preview window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lstThumbnails_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the list is emptied or rebound, giving page 0, which
            // LoadTiffImage ignores.
            int pageNum = lstThumbnails.SelectedIndex + 1;

            LoadTiffImage(pageNum);
            this.lblTotalPageCount.Content = pageNum.ToString() + " of " + this.numberOfPages.ToString() + " Pages";
        }

        /// <summary>
        /// Load a tiff image into the document preview image control.
        /// </summary>
        /// <param name="PageNumber">The page to load from the tiff image</param>
        public void LoadTiffImage(int PageNumber)
        {
            // PageNumber is one-based; 0 or less, which is what SelectedIndex -1 + 1 gives when
            // nothing is selected, loads nothing.
            if (PageNumber > 0)
            {
                //Get the document path
                Uri tiffUri = new Uri(Application.Current.Properties["DocumentPath"].ToString());
               
                //Create a new TiffImage
                TiffBitmapDecoder tiffBitmapDecoder = new TiffBitmapDecoder(tiffUri,
                                                                            BitmapCreateOptions.PreservePixelFormat,
                                                                            BitmapCacheOption.OnLoad);
               
                //Get the selected image.
                BitmapSource bitmapSource = tiffBitmapDecoder.Frames[PageNumber - 1];
                
                //Load the image into the document area.
                this.imgDocumentPreview.Source = bitmapSource;
            }
        }

        /// <summary>
        /// If a thumbnail is double clicked, ask the user if they wish to
        /// permanently delete the trumbnail.
        /// Prompt the user to make sure they do not want the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lstThumbnails_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A page can only be removed while at least two pages remain, so the document never
            // ends up with zero frames.
            if ((lstThumbnails.Items.Count > 1) && (lstThumbnails.SelectedIndex >= 0))
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you wish to remove the selected page from the document?", "Confirmation", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    // Delete page from image
                    TiffBitmapEncoder tiffBitmapEncoder = new TiffBitmapEncoder();

                    //Get the current image, although this does nothing.
                    BitmapSource imgSource = imgDocumentPreview.Source as BitmapSource;
                    BitmapFrame imgFrame = BitmapFrame.Create(imgSource);

                    //Get the current local file
                    Uri tiffUri = new Uri(Application.Current.Properties["DocumentPath"].ToString());

                    //Create a new TiffImage
                    TiffBitmapDecoder tiffBitmapDecoder = new TiffBitmapDecoder(tiffUri,
                                                                                BitmapCreateOptions.None,
                                                                                BitmapCacheOption.OnLoad);

                    //Get the current selected index on the image
                    int intCurrentImagePageNumber = lstThumbnails.SelectedIndex;

                    //copy each page (frame) into the new image, accept the selected page.
                    for (int i = 0; i < tiffBitmapDecoder.Frames.Count; i++)
                    {
                        // SelectedIndex is zero-based, matching the frame index, so page n in the
                        // preview is skipped when i equals n - 1.
                        if (i != intCurrentImagePageNumber)
                        {
                            tiffBitmapEncoder.Frames.Add(tiffBitmapDecoder.Frames[i]);
                        }

                    }

 
                    //Save the image to a file.
                    String guid = System.Guid.NewGuid().ToString();
                    guid = guid + ".tif";

                    // Each removal writes a new file under a new GUID name instead of overwriting,
                    // because the decoder above may still hold the current file open.
                    string tempFileName = "C:\\GardeTec\\temp\\" + guid;
                    ((App)(Application.Current)).TemporaryFiles.Add(tempFileName);
                    
                    // DocumentPath is switched to the new file before it is written, so every
                    // later load, send or save reads the reduced document.
                    Application.Current.Properties["DocumentPath"] = tempFileName;
                    using (FileStream stream = File.Create(tempFileName))
                    {
                        try
                        {
                            tiffBitmapEncoder.Save(stream);
                        }
                        catch (Exception)
                        {
                        }
                    }



                    //Reload the thumbnails.
                    LoadThumbnails();
                    // LoadThumbnails replaced the collection, so the list must be rebound to see
                    // the new pages.
                    lstThumbnails.ItemsSource = ThumbnailCollection;
                    //Select the first item.
                    lstThumbnails.SelectedIndex = 0;
                    
                }
            }

        }

        /// <summary>
        /// Save the current fax to the server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            ControlValidationFailed validation = ValidateForm();

            if (!validation.Equals(ControlValidationFailed.None))
            {
                switch (validation)
                {

                    case ControlValidationFailed.Recipients:
                        {
                            RaiseErrorScreen(this.grdMainGrid.Name, "You must enter at least one Recipient.  Your fax has not been sent.", "Missing Recipient");
                            break;
                        }
                }
                return;
            }
  
            TransitionGrids(grdSaveGrid);
            savSaveFaxControl.SaveFax(CreateFaxHelper());
        }

        /// <summary>
        /// Check for an update to the downloadable fax modules
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckForUpdate_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("To check for updates the Gardetec Driver will need to cancel the current fax job and close. Continue?", "Confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string moduleName = DriverCustomization.Get().CheckForUpdateModule;
                TaldaVan.BusinessObjects.QSetup qSetup = new QSetup(moduleName);
                Exception moduleException = new Exception();
                // On a successful update check the application shuts down so the update can
                // proceed; a cancel by the user is not logged or reported.
                if (qSetup.CheckForUpdates(out moduleException))
                {
                    Application.Current.Shutdown();
                    return;
                }

                if (!moduleException.Message.Contains("The operation was canceled by the user"))
                {
                    (Application.Current as App).LogExceptionDetails(moduleException);
                    MessageBox.Show("An error occured and was logged while attempting to Check For Update.  Please contact TaldaVan support if this error continues.", "Check for Update");
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Clean up temp file.

            if (this.attachMoreToFax)
            {
                // Don't delete the file.
                this.ExitApplication(false);
                return;
            }
            // deleteTempFile is a constant true, so the document is deleted on every close except
            // when more pages are being attached.
            this.ExitApplication(deleteTempFile);
        }
        /// <summary>
        /// Load the thumbnail images from the selected tiff, and add them to the thumbnail collection.
        /// </summary>
        public void LoadThumbnails()
        {
            // A fresh collection is built on every call, so any ItemsSource still bound to the old
            // collection must be reassigned after this runs, as the callers do.
            _ThumbnailCollection = new ObservableCollection<BitmapSource>();

            Uri tiffUri = new Uri(Application.Current.Properties["DocumentPath"].ToString());

            TiffBitmapDecoder tiffBitmapDecoder = new TiffBitmapDecoder(tiffUri,
                                                                        BitmapCreateOptions.PreservePixelFormat,
                                                                        BitmapCacheOption.OnLoad);

            // numberOfPages feeds the "x of y Pages" label and is only refreshed here, so it is
            // stale until the thumbnails are reloaded.
            numberOfPages = tiffBitmapDecoder.Frames.Count;

            for (int i = 0; i < tiffBitmapDecoder.Frames.Count; i++)
            {
                // Scales every page by 64/100 in both directions, so a 1700-pixel-wide page
                // becomes a 1088-pixel-wide thumbnail; the thumbnail size therefore follows the
                // page size rather than being fixed.
                BitmapSource bitmapSource = Resize(tiffBitmapDecoder.Frames[i], 100, 64);
                _ThumbnailCollection.Add(bitmapSource);
            }
        }
        /// <summary>
        /// Resize a bitmap into a thumbnail size.
        /// </summary>
        /// <param name="original">Original BitmapSource</param>
        /// <param name="originalScale">The current horizontal pixel dimensions</param>
        /// <param name="newScale">The scaled horizontal pixel dimensions</param>
        /// <returns></returns>
        private BitmapSource Resize(BitmapSource original, double originalScale, double newScale)
        {
            // newScale / originalScale is a plain ratio, so 64 / 100 gives 0.64; the same factor
            // is applied to width and height to keep the aspect ratio.
            double scale = newScale / originalScale;
            return new TransformedBitmap(original, new ScaleTransform(scale, scale));

        }
    }
}
