/*
 * Logs a user in to the fax web service off the UI thread and reports the outcome as bubbling
 * routed events. A click hides the fields, shows the loading grid and hands the credentials to a
 * BackgroundWorker. The worker runs TryLogin, and its completion handler, back on the UI thread,
 * raises LoginCompleted or LoginError. A successful login leaves Username, Password, UserId and
 * FullName in Application.Current.Properties, which App later reads to update or clean the
 * annotation log. The host calls SetVisible to bring the fields back after either event.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using TaldaVan.BusinessObjects;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;

namespace TaldaVan.PrinterDriver.Controls
{
    /// <summary>
    /// Interaction logic for LogInControl.xaml
    /// </summary>
    public partial class LogInControl : UserControl
    {
        private const string UserXmlFile = "c:\\Gardetec\\user.xml";
        /// <summary>
        /// There is one worker per control, and RunWorkerAsync throws while an attempt is still
        /// running, so AttemptLogin must not be called again until a completed or error event has
        /// arrived.
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();

        public LogInControl()
        {
            InitializeComponent();

            // The event fields are static but registered here; the null check registers each name
            // once per type, since registering the same name on the same owner type a second time
            // throws.
            if (LoginCompletedEvent == null)
                LoginCompletedEvent = EventManager.RegisterRoutedEvent("LoginCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LogInControl));
            if (LoginErrorEvent == null)
                LoginErrorEvent = EventManager.RegisterRoutedEvent("LoginError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LogInControl));
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_Login);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_LoginCompleted);
        }

        /// <summary>
        /// Logs the user in to FaxCon in the background. A good login stores Username, Password,
        /// UserId (a long) and FullName, takes on the customer's driver customization, writes
        /// user.xml and raises LoginCompleted when it is done; a bad one, or a failed call, raises
        /// LoginError.
        /// </summary>
        public void AttemptLogin(string username, string password)
        {
            _backgroundWorker.RunWorkerAsync(new string[] { username, password });
        }

        private void _backgroundWorker_Login(object sender, DoWorkEventArgs e)
        {
            string[] credentials = (string[])e.Argument;
            // This runs on a worker thread. TryLogin catches its own exceptions, so the work does
            // not end in an error, and the boolean result is unboxed in the completion handler.
            e.Result = TryLogin(credentials[0], credentials[1]);
        }

        private void _backgroundWorker_LoginCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result)
                OnLoginCompleted();
            else
                OnLoginError();
        }

        private bool TryLogin(string username, string password)
        {
            try
            {
                IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                UserData user = faxCon.LoginUser(username, password);
                if (user == null)
                {
                    return false;
                }

                // A user ID that is not a number throws FormatException, which the catch below
                // turns into a failed login.
                long userId = long.Parse(user.userId);
                string firstName, lastName, displayName, companyName;
                faxCon.GetUserInformation(userId, out firstName, out lastName, out displayName, out companyName);
                // These properties are written before the customization and user.xml, so if a
                // later step throws, LoginError is raised with them already stored.
                Application.Current.Properties["Username"] = username;
                Application.Current.Properties["Password"] = password;
                Application.Current.Properties["UserId"] = userId;
                // Null parts concatenate as empty and Trim drops the spare space: a first name of
                // "Ann" with an empty last name gives "Ann", and both empty give "".
                Application.Current.Properties["FullName"] = (firstName + " " + lastName).Trim();

                DriverCustomization.Save(faxCon.GetPrintDriverCustomForClient(userId));

                UserSettings userSettings = new UserSettings();
                userSettings.Username = username;
                userSettings.Password = password;
                userSettings.FullName = Application.Current.Properties["FullName"].ToString();
                // Convert.ToString turns a missing Server property into an empty string instead of
                // throwing.
                userSettings.Server = Convert.ToString(Application.Current.Properties["Server"]);
                XmlHelper.SaveUserXmlFile(UserXmlFile, userSettings);
            }
            catch (Exception ex)
            {
                ((App)Application.Current).LogExceptionDetails(ex);
                return false;
            }
            return true;
        }

        public void ClearOutPassword()
        {
            txtPassword.Clear();
        }

        public void ClearOutFields()
        {
            txtUsername.Clear();
            txtPassword.Clear();
        }

        /// <summary>Shows the login fields again after a login attempt.</summary>
        public void SetVisible()
        {
            grdLoadingGrid.Visibility = Visibility.Hidden;
            stkLoginFields.Visibility = Visibility.Visible;
        }

        #region Events

        public static RoutedEvent LoginCompletedEvent;
        public event RoutedEventHandler LoginCompleted
        {
            add { AddHandler(LoginCompletedEvent, value); }
            remove { RemoveHandler(LoginCompletedEvent, value); }
        }

        protected virtual void OnLoginCompleted()
        {
            RaiseEvent(new RoutedEventArgs(LoginCompletedEvent));
        }

        public static RoutedEvent LoginErrorEvent;
        public event RoutedEventHandler LoginError
        {
            add { AddHandler(LoginErrorEvent, value); }
            remove { RemoveHandler(LoginErrorEvent, value); }
        }

        protected virtual void OnLoginError()
        {
            RaiseEvent(new RoutedEventArgs(LoginErrorEvent));
        }

        #endregion

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            stkLoginFields.Visibility = Visibility.Hidden;
            grdLoadingGrid.Visibility = Visibility.Visible;
            // Marks this attempt as typed in by the user rather than automatic.
            Application.Current.Properties["IsAutoLogin"] = false;
            AttemptLogin(txtUsername.Text, txtPassword.Password);
        }
    }
}
