/*
 * Registers an attached property that lets any dependency object carry an ImageSource, which
 * styles and templates can read through attached-property syntax. GetImage and SetImage are the
 * accessors XAML uses for it.
 */
using System.Windows;
using System.Windows.Media;

namespace TaldaVan.PrinterDriver
{
    public class ButtonImageDecoration
    {
        public static readonly DependencyProperty ImageProperty;

        public static ImageSource GetImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageProperty);
        }

        public static void SetImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageProperty, value);
        }

        static ButtonImageDecoration()
        {
            // With a null default, GetImage returns null for any element that never had the
            // property set.
            FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata(null);
            ImageProperty = DependencyProperty.RegisterAttached("Image", typeof(ImageSource), typeof(ButtonImageDecoration), metadata);
        }
    }
}
