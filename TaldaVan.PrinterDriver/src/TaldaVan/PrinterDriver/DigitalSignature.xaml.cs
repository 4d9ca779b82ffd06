/*
 * Shows a multi-page TIFF as thumbnails with a large preview of the selected page, and lets the
 * user stamp a digital signature onto a page. The document is the file at
 * Application.Current.Properties["DocumentPath"], and every page load and save re-reads it. Place
 * enters a sign mode: a click on the preview sends the page image to the web service for signing,
 * logs an annotation, and draws a shield icon and signature text at the click point. Create writes
 * all pages, with the signed one replaced, to a new temporary TIFF and repoints DocumentPath at
 * it. Cancel reloads the page and asks the server to clean the logged annotations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using TaldaVan.BusinessObjects;
using TaldaVan.PrinterDriver;
using TaldaVan.Services;
using TaldaVan.Services.Entities;
using TaldaVan.Services.Interface;
using TaldaVan.Services.Providers;
using Point = System.Windows.Point;
using Size = System.Windows.Size;


namespace TaldaVan.PrinterDriver
{
    /// <summary>
    /// Interaction logic for DigitalSignature.xaml
    /// </summary>
    public partial class DigitalSignature : Window
    {
        /// <summary>
        /// Total shown in the page label; set from the thumbnail count in DoModal or from the
        /// decoded frame count in LoadThumbnails.
        /// </summary>
        private int numberOfPages;
        /// <summary>
        /// True from Place until Create or Cancel; only then do clicks on the preview place a
        /// signature.
        /// </summary>
        private bool _SignMode;
        /// <summary>
        /// True once a signature has been drawn in the current sign session; a later click, or
        /// Cancel, reloads the page from the file to drop it.
        /// </summary>
        public bool _Signed;
        private bool _WasSigned;
        /// <summary>
        /// Filled by LoadTiffImage from the page being shown, so SetSignature can render its output
        /// at the same pixel size and dpi.
        /// </summary>
        int pixelWidth, pixelHeight;  // image outer size
        double dpiX, dpiY;  // image dpi
        private ObservableCollection<System.Windows.Media.Imaging.BitmapSource> _ThumbnailCollection = new ObservableCollection<System.Windows.Media.Imaging.BitmapSource>();
        /// <summary>
        /// Annotation keys logged during the current sign session. Cancel asks the server to clean
        /// them, while Create keeps them by simply clearing the list.
        /// </summary>
        private List<String> _cancelableAnnotationKeys = new List<string>(); //list of keys that can be cancelled.
        public ObservableCollection<System.Windows.Media.Imaging.BitmapSource> ThumbnailCollection 
        { 
            get { 
                return _ThumbnailCollection;
            }
        }
        public DigitalSignature()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the given thumbnails and selects the first one, which loads page 1 into the
        /// preview through SelectionChanged. It then blocks in ShowDialog until the window closes
        /// and returns 1 however it was closed.
        /// </summary>
        public int DoModal(ObservableCollection<System.Windows.Media.Imaging.BitmapSource> Thumbnails)
        {
            _WasSigned = false;
            _ThumbnailCollection = Thumbnails;
            numberOfPages = _ThumbnailCollection.Count;
            stkPlaceExit.Visibility = Visibility.Visible;
            stkCreateCancel.Visibility = Visibility.Collapsed;
            lstThumbnails.ItemsSource = this.ThumbnailCollection;
            lstThumbnails.SelectedIndex = 0;
            if (DriverCustomization.Get().ChangeLogo)
            {

                string imageFilename = DriverCustomization.Get().ImageFilename;
                string iconPack = String.Format("pack://application:,,,/TaldaVan.PrinterDriver;component/Images/{0}.ico", imageFilename);
                ImageSourceConverter converter = new ImageSourceConverter();
                // A failed icon lookup is ignored, so the window still opens with its default
                // icon.
                try
                {
                    if (converter.ConvertFromString(iconPack) != null)
                    {
                        this.Icon = converter.ConvertFromString(iconPack) as ImageSource;
                    }
                }
                catch
                {

                }
            }

            ShowDialog();


            return 1;
        }

        /// <summary>
        /// Hides the Create, Cancel and Place buttons, leaving only page browsing and Exit.
        /// </summary>
        public void ViewOnly()
        {
            btnCreate.Visibility = Visibility.Collapsed;
            btnCancel.Visibility = Visibility.Collapsed;
            btnPlace.Visibility = Visibility.Collapsed;
            this.Title = "View Fax";
        
        }
        /// <summary>
        /// PageNumber is 1-based, and 0 or less leaves the preview unchanged. The file is decoded
        /// anew on each call, so after Create the pages come from the newly written file.
        /// </summary>
        public void LoadTiffImage(int PageNumber)
        {
            if (PageNumber > 0)
            {
                Uri path = new Uri((string)Application.Current.Properties["DocumentPath"]);
                TiffBitmapDecoder decoder = new TiffBitmapDecoder(path, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                BitmapSource image = decoder.Frames[PageNumber - 1];
                // Recorded for SetSignature, which renders the signed page at exactly this pixel
                // size and dpi.
                pixelWidth = image.PixelWidth;
                pixelHeight = image.PixelHeight;
                dpiX = image.DpiX;
                dpiY = image.DpiY;
                imgDocumentPreview.Source = image;
            }
        }

        /// <summary>
        /// Builds a new collection instead of clearing the old one, so anything still bound to the
        /// previous collection keeps it; ThumbnailCollection returns the new one.
        /// </summary>
        public void LoadThumbnails()
        {
            _ThumbnailCollection = new ObservableCollection<System.Windows.Media.Imaging.BitmapSource>();
            Uri path = new Uri((string)Application.Current.Properties["DocumentPath"]);

            TiffBitmapDecoder decoder = new TiffBitmapDecoder(path, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
            numberOfPages = decoder.Frames.Count;
            for (int i = 0; i < decoder.Frames.Count; i++)
            {
                BitmapSource newThumbnailImage = Resize(decoder.Frames[i], 100, 64);
                _ThumbnailCollection.Add(newThumbnailImage);
            }
        }

        /// <summary>
        /// Scales both axes by newScale / originalScale. Thumbnails use 64 / 100 = 0.64, so a page
        /// 1700 pixels wide becomes 1088 pixels wide.
        /// </summary>
        private BitmapSource Resize(BitmapSource original, double originalScale, double newScale)
        {
            double scale = newScale / originalScale;
            return new TransformedBitmap(original, new ScaleTransform(scale, scale));
        }

        /// <summary>
        /// Draws the source stretched into exactly width by height, ignoring its aspect ratio, and
        /// rasterises the result at 96 dpi.
        /// </summary>
        private ImageSource CreateResizedImage(ImageSource source, int width, int height)
        {
            Rect rect = new Rect(0, 0, width, height);

            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawImage(source, rect);
            }

            RenderTargetBitmap resizedImage = new RenderTargetBitmap(
                (int)rect.Width, (int)rect.Height,
                96, 96,
                PixelFormats.Default);
            resizedImage.Render(drawingVisual);

            return resizedImage;
        }

        /// <summary>
        /// Rebuilds the whole TIFF. The frame at the selected index comes from the preview, which
        /// may carry a signature, and every other frame is copied from the current file.
        /// </summary>
        public void SaveImage()
        {
            TiffBitmapEncoder encoder = new TiffBitmapEncoder();
            BitmapFrame frame = BitmapFrame.Create((BitmapSource)imgDocumentPreview.Source);

            Uri path = new Uri((string)Application.Current.Properties["DocumentPath"]);
            TiffBitmapDecoder decoder = new TiffBitmapDecoder(path, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);

            int currentPageNumber = lstThumbnails.SelectedIndex;

            for (int i = 0; i < decoder.Frames.Count; i++)
            {

                if (i == currentPageNumber)
                {
                    encoder.Frames.Add(frame);

                }
                else
                {
                    encoder.Frames.Add(decoder.Frames[i]);
                }
            }

            // Each save gets a new GUID-based name, so the file being read is not overwritten. The
            // name is added to the application's temporary file list before writing, so it is
            // tracked even if encoding fails.
            string tempFileName = System.Guid.NewGuid().ToString() + ".tif";
            tempFileName = @"C:\GardeTec\temp\" + tempFileName;
            ((App)App.Current).TemporaryFiles.Add(tempFileName);
            using (FileStream fs = File.Create(tempFileName))
            {
                try
                {
                    encoder.Save(fs);
                    // The document moves to the new file only once it is written whole.
                    Application.Current.Properties["DocumentPath"] = tempFileName;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Composes the pages the same way as SaveImage but in memory; SetSignature sends these
        /// bytes to the signing service.
        /// </summary>
        public Byte[] SaveImageToBytes()
        {
            BitmapFrame frame = BitmapFrame.Create((BitmapSource)imgDocumentPreview.Source);
            TiffBitmapEncoder encoder = new TiffBitmapEncoder();
            Uri path = new Uri((string)Application.Current.Properties["DocumentPath"]);
            TiffBitmapDecoder decoder = new TiffBitmapDecoder(path, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

            int currentPageNumber = lstThumbnails.SelectedIndex;

            for (int i = 0; i < decoder.Frames.Count; i++)
            {
                if (i == currentPageNumber)
                {
                    encoder.Frames.Add(frame);

                }
                else
                {
                    encoder.Frames.Add(decoder.Frames[i]);
                }
            }

            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// x and y are the click position on the preview. The order matters: an earlier placement
        /// is undone by reloading the page, the clean pages are encoded and sent for signing, and
        /// only after the annotation is logged are the shield and text drawn onto the preview.
        /// </summary>
        private void SetSignature(double x, double y)
        {
            int iPage = lstThumbnails.SelectedIndex + 1;
            
            

            // Only one stamp is shown per sign session: a second click reloads the unsigned page,
            // so the earlier stamp disappears while its annotation key stays in the session list.
            if (_Signed)
            {
                LoadTiffImage(iPage);
            }
            
            _Signed = true;
            DateTime signedDateTime = DateTime.Now;
            string signatureString = "";
            IWebServiceProvider webServiceProvider = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
            long userId = (long)Application.Current.Properties["UserId"];
            Byte[] image = SaveImageToBytes();
            XmlElement signatureInfo = webServiceProvider.SignDocument(userId, image);
            // Without signature data, signatureString stays empty, the date stays the local time
            // of the click, and FullName keeps its previous value.
            if (signatureInfo != null)
            {
                string firstname = signatureInfo.Attributes["FirstName"].Value;
                string lastname = signatureInfo.Attributes["LastName"].Value;
                signedDateTime = Convert.ToDateTime(signatureInfo.Attributes["Date"].Value);
                signatureString = signatureInfo.Attributes["Signature"].Value;

                Application.Current.Properties["FullName"] = firstname + " " + lastname;
                // Rewrites the stored user settings so the full name returned by the server is
                // kept.
                SaveUserXmlFile();
            }

            // The returned key goes both to the application's unsaved list and to this session's
            // list, so Cancel can clean it up.
            string annotationKey = webServiceProvider.AddAnnotationLog((string)Application.Current.Properties["Username"], (string)Application.Current.Properties["Password"], signatureString, signedDateTime, iPage, AnnotationTypes.AudioSignature);
            ((App)App.Current).UnsavedAnnotationKeys.Add(annotationKey);
            _cancelableAnnotationKeys.Add(annotationKey);


            // In case of a bug that makes the Fax ID very long because the 
            // username is too long, we're just going to limit the username 
            // used in the fax ID to 4 characters.
            string username = (string)Application.Current.Properties["Username"];
            if (username.Length > 4)
                username = username.Substring(0, 4);

            // Example: username "abcdefg" with key "123" gives "abcd123".
            string GardeTecId = username + annotationKey;
             string signatureText = "Digitally Signed: " + Application.Current.Properties["FullName"].ToString() + System.Environment.NewLine + "Gardetec ID: " + GardeTecId + " at " + signedDateTime.ToShortDateString() + " at " + signedDateTime.ToString("HH:mm:ss");
            
            FormattedText formattedText = new FormattedText(
               signatureText,
               new CultureInfo("en-us"),
               FlowDirection.LeftToRight,
               new Typeface(new System.Windows.Media.FontFamily("Arial"),
                   FontStyles.Normal,
                   FontWeights.Bold,
                   FontStretches.Normal),
               10,
               this.Foreground);

            // Source width and height are in device-independent units. A page 1728 pixels wide at
            // 204 dpi is about 813 units wide, and rendering below at 204 dpi maps it back to 1728
            // pixels.
            Rect drawRect = new Rect(0, 0, imgDocumentPreview.Source.Width, imgDocumentPreview.Source.Height);
            // The 25 by 25 shield has its top-left corner at the click and the text starts at its
            // right edge. For example, a click at (100, 200) puts the shield over 100–125 and the
            // text at (125, 200).
            Rect imageRect = new Rect(x, y, 25, 25);
            BitmapImage myBitmapImage = new BitmapImage();

            // BitmapImage.UriSource must be in a BeginInit/EndInit block
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri(@"pack://application:,,,/Images/shield_bw.gif", UriKind.Absolute);
            // Decoded 50 pixels wide but drawn into the 25-unit square below.
            myBitmapImage.DecodePixelWidth = 50;
            myBitmapImage.EndInit();



            // Use a DrawingVisual and DrawingContext to render 
            // the image into a new DrawingContext.
            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                // Redraw the original image into the new context.
                drawingContext.DrawImage(imgDocumentPreview.Source, drawRect);
                drawingContext.DrawImage(myBitmapImage, imageRect);
                drawingContext.DrawText(formattedText, new Point(imageRect.Right, imageRect.Top));


            }

            //Return the image, which WPF treats as a visual.
            RenderTargetBitmap rendered = new RenderTargetBitmap(
                pixelWidth, pixelHeight, dpiX, dpiY, PixelFormats.Default);
            rendered.Render(drawingVisual);
            imgDocumentPreview.Source = rendered;
        }
        /// <summary>
        /// Drops the references to the page image and thumbnails before closing the window.
        /// </summary>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            imgDocumentPreview.Source = null;
            _ThumbnailCollection = null;
            lstThumbnails.ItemsSource = null;
            this.Close();
        }

        /// <summary>
        /// Enters sign mode. Clicks on the preview now place a signature, and the thumbnail list is
        /// disabled so the page cannot change while one is being placed.
        /// </summary>
        private void btnPlace_Click(object sender, RoutedEventArgs e)
        {
            _SignMode = true;
            _Signed = false;
            imgDocumentPreview.Cursor = System.Windows.Input.Cursors.Hand;
            imgDocumentPreview.ToolTip = "Click here to place the digital signature.";
            lstThumbnails.IsEnabled = false;
            stkCreateCancel.Visibility = Visibility.Visible;
            stkPlaceExit.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Commits the placement: the session's annotation keys are kept by clearing the list, the
        /// composed pages are written to a new file, and the burned-in signature counter is raised.
        /// </summary>
        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            _cancelableAnnotationKeys.Clear();
            SaveImage();
            DriverCustomization.Get().SignaturesBurnedIn++;
            _SignMode = false;
            _Signed = false;
            imgDocumentPreview.Cursor = System.Windows.Input.Cursors.Arrow;
            imgDocumentPreview.ToolTip = null;
            lstThumbnails.IsEnabled = true;
            stkCreateCancel.Visibility = Visibility.Collapsed;
            stkPlaceExit.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Restores the unsigned page if a signature was drawn and leaves sign mode. It then asks
        /// the server to clean every annotation logged in this session, including those of replaced
        /// placements.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (_Signed)
            {
                int iPage = lstThumbnails.SelectedIndex + 1;
                LoadTiffImage(iPage);
                
            }
            _SignMode = false;
            _Signed = false;
            imgDocumentPreview.Cursor = System.Windows.Input.Cursors.Arrow;
            imgDocumentPreview.ToolTip = null;
            lstThumbnails.IsEnabled = true;
            stkCreateCancel.Visibility = Visibility.Collapsed;
            stkPlaceExit.Visibility = Visibility.Visible;
            if (_cancelableAnnotationKeys.Count > 0)
            {
                string username = (string)Application.Current.Properties["Username"];
                string password = (string)Application.Current.Properties["Password"];
                IWebServiceProvider webServiceProvider = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                webServiceProvider.CleanAnnotationLog(username, password, _cancelableAnnotationKeys.ToArray());
                _cancelableAnnotationKeys.Clear();
            }
        }

        /// <summary>
        /// Example: selecting the third of five thumbnails loads page 3 and shows "3 of 5 Pages".
        /// </summary>
        private void lstThumbnails_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int iPageNumber = lstThumbnails.SelectedIndex + 1;
            LoadTiffImage(iPageNumber);
            lblTotalPageCount.Content = iPageNumber.ToString() + " of " + numberOfPages.ToString() + " Pages";
        }

        /// <summary>
        /// Clicks outside sign mode are ignored; in sign mode each click places a signature and
        /// replaces any earlier one.
        /// </summary>
        private void imgDocumentPreview_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_SignMode)
            {
                Point p = e.GetPosition(imgDocumentPreview);

                SetSignature(p.X, p.Y);
            }
        }
         /// <summary>
         /// Writes the current username, password and full name from the application properties to
         /// the user settings file.
         /// </summary>
         private void SaveUserXmlFile()
        {
            UserSettings userSettings = new UserSettings();
            
             userSettings.Username = Application.Current.Properties["Username"].ToString();
             userSettings.Password = Application.Current.Properties["Password"].ToString();
             userSettings.FullName = Application.Current.Properties["FullName"].ToString();

             XmlHelper.SaveUserXmlFile(@"c:\Gardetec\user.xml", userSettings);
        }

    }
}
