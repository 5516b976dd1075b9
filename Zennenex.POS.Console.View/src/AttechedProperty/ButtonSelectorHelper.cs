/*
 * Defines four independent string attached properties, Content1 to Content4, that any element can
 * carry for templates or bindings to read. Each is registered once in a static field initializer
 * with an empty-string default, so an unset slot reads back as "" rather than null. Each Set/Get
 * pair only writes or reads the target element's own value, and nothing links the four slots.
 */
using System.Windows;

namespace Zennenex.POS.Console.View.AttechedProperty
{
    public class ButtonSelectorHelper : DependencyObject
    {
        /// <summary>
        /// The registered name must match the Content1 suffix of the accessors, or XAML
        /// attached-property syntax will not find SetContent1 and GetContent1.
        /// </summary>
        public static readonly DependencyProperty Content1Property = DependencyProperty.RegisterAttached ("Content1", typeof (string),typeof (ButtonSelectorHelper), new PropertyMetadata (""));

        public static void SetContent1(DependencyObject target, string value)
        {
            target.SetValue(Content1Property, value);
        }

        public static string GetContent1(DependencyObject target)
        {
            // The cast cannot fail because the property system only stores strings or null here.
            // An explicitly set null comes back as null, not "".
            return (string) target.GetValue(Content1Property);
        }

        public static readonly DependencyProperty Content2Property = DependencyProperty.RegisterAttached ("Content2", typeof (string),typeof (ButtonSelectorHelper), new PropertyMetadata (""));

        public static void SetContent2(DependencyObject target, string value)
        {
            target.SetValue(Content2Property, value);
        }

        public static string GetContent2(DependencyObject target)
        {
            return (string) target.GetValue(Content2Property);
        }

        public static readonly DependencyProperty Content3Property = DependencyProperty.RegisterAttached ("Content3", typeof (string),typeof (ButtonSelectorHelper), new PropertyMetadata (""));

        public static void SetContent3(DependencyObject target, string value)
        {
            target.SetValue(Content3Property, value);
        }

        public static string GetContent3(DependencyObject target)
        {
            return (string) target.GetValue(Content3Property);
        }

        public static readonly DependencyProperty Content4Property = DependencyProperty.RegisterAttached ("Content4", typeof (string),typeof (ButtonSelectorHelper), new PropertyMetadata (""));

        public static void SetContent4(DependencyObject target, string value)
        {
            target.SetValue(Content4Property, value);
        }

        public static string GetContent4(DependencyObject target)
        {
            return (string) target.GetValue(Content4Property);
        }
    }
}
