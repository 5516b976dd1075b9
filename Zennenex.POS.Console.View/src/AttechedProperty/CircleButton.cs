/*
 * Supplies two attached properties, an image and a title, for templates to read from any element.
 * Both are registered in static field initializers, with the image defaulting to null and the
 * title to an empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zennenex.POS.Console.View.AttechedProperty
{
    public class CircleButton : DependencyObject
    {
        public static readonly DependencyProperty ImageAddressProperty = DependencyProperty.RegisterAttached("ImageAddress", typeof (ImageSource),
                typeof (CircleButton), new PropertyMetadata(null));

        public static void SetImageAddress(DependencyObject target, ImageSource value)
        {
            target.SetValue(ImageAddressProperty, value);
        }

        public static ImageSource GetImageAddress(DependencyObject target)
        {
            return (ImageSource) target.GetValue(ImageAddressProperty);
        }

        /// <summary>
        /// Registered under the name Title but owned by CircleButton, so it is a distinct property
        /// from the Title attached properties of the other owner types.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached("Title", typeof(string),
               typeof(CircleButton), new PropertyMetadata(""));

        public static void SetTitle(DependencyObject target, string value)
        {
            target.SetValue(TitleProperty, value);
        }

        public static string GetTitle(DependencyObject target)
        {
            return (string)target.GetValue(TitleProperty);
        }


    }
}
