/*
 * Attaches an image and a category-name string to any element so templates can bind to them. Both
 * are registered in static field initializers with null and empty-string defaults, and each
 * Get/Set pair only reads or writes the target's own value.
 */
using System.Windows;
using System.Windows.Media;

namespace Zennenex.POS.Console.View.AttechedProperty
{
   public class WareCategoryHelper:DependencyObject
    {
        public static readonly DependencyProperty ImageAddressProperty = DependencyProperty.RegisterAttached("ImageAddress", typeof(ImageSource),
                typeof(WareCategoryHelper), new PropertyMetadata(null));

        public static void SetImageAddress(DependencyObject target, ImageSource value)
        {
            target.SetValue(ImageAddressProperty, value);
        }

        public static ImageSource GetImageAddress(DependencyObject target)
        {
            return (ImageSource)target.GetValue(ImageAddressProperty);
        }

        /// <summary>
        /// GetCategoryName returns "" instead of null for an element that never had a name set.
        /// </summary>
        public static readonly DependencyProperty CategoryNameProperty = DependencyProperty.RegisterAttached("CategoryName", typeof(string),
              typeof(WareCategoryHelper), new PropertyMetadata(""));

        public static void SetCategoryName(DependencyObject target, string value)
        {
            target.SetValue(CategoryNameProperty, value);
        }

        public static string GetCategoryName(DependencyObject target)
        {
            return (string)target.GetValue(CategoryNameProperty);
        }
    }
}
