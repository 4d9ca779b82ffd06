using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;

namespace TaldaVan.PrinterDriver
{
    /// <summary>
    /// The printer driver, started by the printing system with the path of the printed TIFF.
    /// </summary>
    public partial class App : Application
    {
        private const string ErrorLogFile = "c:\\Gardetec\\error.log";

        /// <summary>Files the driver wrote while it ran (documents with pages signed or removed).</summary>
        public List<string> TemporaryFiles = new List<string>();

        /// <summary>Annotation log keys of signatures not yet tied to a sent or saved message.</summary>
        public List<string> UnsavedAnnotationKeys = new List<string>();

        private string printedDocumentPath = string.Empty;

        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                printedDocumentPath = e.Args[0];
            }
            Properties["DocumentPath"] = printedDocumentPath;
            base.OnStartup(e);
        }

        public void LogExceptionDetails(Exception ex)
        {
            try
            {
                File.AppendAllText(ErrorLogFile, DateTime.Now.ToString("s") + " " + ex + Environment.NewLine);
            }
            catch
            {
                // Logging must never stop the driver.
            }
        }

        /// <summary>
        /// Ties the signatures placed on this document to the message it was sent or saved as.
        /// </summary>
        public void UpdateAnnotationKeys(string messageId)
        {
            if (string.IsNullOrEmpty(messageId) || UnsavedAnnotationKeys.Count == 0)
            {
                return;
            }
            IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
            faxCon.UpdateAnnotationLog(Properties["Username"].ToString(), Properties["Password"].ToString(), messageId, UnsavedAnnotationKeys.ToArray());
            UnsavedAnnotationKeys.Clear();
        }

        /// <summary>
        /// Removes the temporary files (and the printed document when asked), drops the signatures
        /// that were never sent or saved from the annotation log, then ends the driver.
        /// </summary>
        public void PerformApplicationClose(bool deleteDocument)
        {
            List<string> files = new List<string>(TemporaryFiles);
            if (deleteDocument)
            {
                files.Add(printedDocumentPath);
            }
            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    LogExceptionDetails(ex);
                }
            }

            if (UnsavedAnnotationKeys.Count > 0 && !string.IsNullOrEmpty(Properties["Username"] as string))
            {
                try
                {
                    IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                    faxCon.CleanAnnotationLog(Properties["Username"].ToString(), Properties["Password"].ToString(), UnsavedAnnotationKeys.ToArray());
                    UnsavedAnnotationKeys.Clear();
                }
                catch (Exception ex)
                {
                    LogExceptionDetails(ex);
                }
            }

            Shutdown();
        }
    }
}
