using System;
using System.Diagnostics;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// Starts the installed updater for one of the downloadable fax modules; the updater asks for
    /// elevation, checks the update server and installs what is newer.
    /// </summary>
    public class QSetup
    {
        public const string UpdaterPath = @"c:\Gardetec\QSetup\QSetup.exe";

        private readonly string moduleName;

        public QSetup(string moduleName)
        {
            this.moduleName = moduleName;
        }

        /// <summary>
        /// True once the updater has started; otherwise false, with why in moduleException (a user
        /// who refuses elevation gives "The operation was canceled by the user").
        /// </summary>
        public bool CheckForUpdates(out Exception moduleException)
        {
            moduleException = null;
            try
            {
                ProcessStartInfo updater = new ProcessStartInfo(UpdaterPath, "/update \"" + moduleName + "\"");
                updater.UseShellExecute = true;
                updater.Verb = "runas";
                Process.Start(updater);
                return true;
            }
            catch (Exception ex)
            {
                moduleException = ex;
                return false;
            }
        }
    }
}
