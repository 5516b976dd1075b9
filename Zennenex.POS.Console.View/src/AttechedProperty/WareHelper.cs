/*
 * Lets any element carry an image, a name and a price for templates to display. The three attached
 * properties are registered in static field initializers with null, empty-string and empty-string
 * defaults, and the accessors only read or write the target's own value.
 */
using System.Windows;
using System.Windows.Media;

namespace Zennenex.POS.Console.View.AttechedProperty
{
  public class WareHelper:DependencyObject
    {
        public static readonly DependencyProperty ImageAddressProperty = DependencyProperty.RegisterAttached("ImageAddress", typeof(ImageSource),
               typeof(WareHelper), new PropertyMetadata(null));

        public static void SetImageAddress(DependencyObject target, ImageSource value)
        {
            target.SetValue(ImageAddressProperty, value);
        }

        public static ImageSource GetImageAddress(DependencyObject target)
        {
            return (ImageSource)target.GetValue(ImageAddressProperty);
        }

        public static readonly DependencyProperty FoodNameProperty = DependencyProperty.RegisterAttached("FoodName", typeof(string),
               typeof(WareHelper), new PropertyMetadata(""));

        public static void SetFoodName(DependencyObject target, string value)
        {
            target.SetValue(FoodNameProperty, value);
        }

        public static string GetFoodName(DependencyObject target)
        {
            return (string)target.GetValue(FoodNameProperty);
        }

        /// <summary>
        /// The price is stored as text, not a number, so whatever string is set comes back
        /// unchanged. No parsing, formatting or range check happens here.
        /// </summary>
        public static readonly DependencyProperty PriceProperty = DependencyProperty.RegisterAttached("Price", typeof(string),
               typeof(WareHelper), new PropertyMetadata(""));

        public static void SetPrice(DependencyObject target, string value)
        {
            target.SetValue(PriceProperty, value);
        }

        public static string GetPrice(DependencyObject target)
        {
            return (string)target.GetValue(PriceProperty);
        }
    }
}
