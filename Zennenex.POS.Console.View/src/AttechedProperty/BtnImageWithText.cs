/*
 * Declares attached properties that let XAML put an image, a checked-state image, a title, a font
 * size and several brushes onto any element, for templates to read back. The identifiers are
 * readonly static fields assigned only in the static constructor, which the runtime runs before
 * any Get/Set accessor reads them, so the accessors never see an unset field. Each Get/Set pair
 * reads or writes the element's own value and falls back to the registered default when the
 * element has none. Only the mouse-over default depends on outside state: an application property
 * read once, when the type is first used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zennenex.POS.Console.View.AttechedProperty
{
    public class BtnImageWithText : DependencyObject
    {
        /// <summary>
        /// Registered as "Background" with a null default. Values set from XAML or styles must be
        /// SolidColorBrush, because the property system rejects other brush kinds for this property
        /// type.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty;

        public static readonly DependencyProperty ImageProperty;

        /// <summary>
        /// Typed as int, not double, so XAML values must parse as whole numbers and the unboxing
        /// cast in GetFontSize always matches. The default is 14.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty;
        public static readonly DependencyProperty ImageIsCheckedProperty;
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty MouseOverProperty;
        public static readonly DependencyProperty ColorTitleProperty;
        public static readonly DependencyProperty ColorIsCheckedProperty;


        /// <summary>
        /// XAML resolves the attached syntax BtnImageWithText.Background through this static
        /// Get/Set pair, so the method names must keep matching the registered name.
        /// </summary>
        public static SolidColorBrush GetBackground(DependencyObject obj)
        {
            return (SolidColorBrush)obj.GetValue(BackgroundProperty);
        }

        public static void SetBackground(DependencyObject obj, SolidColorBrush value)
        {
            obj.SetValue(BackgroundProperty, value);
        }

        public static ImageSource GetImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageProperty);
        }

        public static void SetImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageProperty, value);
        }

        public static int GetFontSize(DependencyObject obj)
        {
            return (int)obj.GetValue(FontSizeProperty);
        }

        public static void SetFontSize(DependencyObject obj, int value)
        {
            obj.SetValue(FontSizeProperty, value);
        }
        public static ImageSource GetImageIsChecked(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageIsCheckedProperty);
        }

        public static void SetImageIsChecked(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageIsCheckedProperty, value);
        }
        /// <summary>
        /// Returns an empty string rather than null on an element that never had a title set,
        /// because the registered default is "".
        /// </summary>
        public static string  GetTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(TitleProperty);
        }
        public static void SetTitle(DependencyObject obj, string value)
        {
            obj.SetValue(TitleProperty, value);
        }
        public static SolidColorBrush GetMouseOver(DependencyObject obj)
        {
            return (SolidColorBrush)obj.GetValue(MouseOverProperty);
        }
        public static void SetColorTitle(DependencyObject obj, SolidColorBrush value)
        {
            obj.SetValue(ColorTitleProperty, value);
        }
        public static SolidColorBrush GetColorTitle(DependencyObject obj)
        {
            return (SolidColorBrush)obj.GetValue(ColorTitleProperty);
        }
        public static void SetColorIsChecked(DependencyObject obj, SolidColorBrush value)
        {
            obj.SetValue(ColorIsCheckedProperty, value);
        }
        public static SolidColorBrush GetColorIsChecked(DependencyObject obj)
        {
            return (SolidColorBrush)obj.GetValue(ColorIsCheckedProperty);
        }
   

        public static void SetMouseOver(DependencyObject obj, SolidColorBrush value)
        {
            obj.SetValue(MouseOverProperty, value);
        }


        /// <summary>
        /// This runs once, the first time the type is used. The keys it reads from
        /// Application.Current.Properties should be filled in by then. A missing key leaves that
        /// default null.
        /// </summary>
        static BtnImageWithText()
        {
            BrushConverter converter = new BrushConverter();

            var BackgrounMetadata = new FrameworkPropertyMetadata(null);
            ImageProperty = DependencyProperty.RegisterAttached("Image", typeof(ImageSource), typeof(BtnImageWithText), BackgrounMetadata);
            BackgroundProperty = DependencyProperty.RegisterAttached("Background", typeof(SolidColorBrush), typeof(BtnImageWithText), new FrameworkPropertyMetadata(null));
            var ImageIsCheckedMetadata = new FrameworkPropertyMetadata(null);
            ImageIsCheckedProperty = DependencyProperty.RegisterAttached("ImageIsChecked", typeof(ImageSource), typeof(BtnImageWithText), ImageIsCheckedMetadata);
            var TitleMetadata = new FrameworkPropertyMetadata("");
            TitleProperty = DependencyProperty.RegisterAttached("Title", typeof(string), typeof(BtnImageWithText), TitleMetadata);
            // Reads the application property once, and the default is null when the entry is
            // absent. A present value is turned into text and parsed by BrushConverter; for
            // example, "#FF00FF00" gives a solid green brush. Text that does not parse makes this
            // constructor throw, which surfaces as a TypeInitializationException on first use of
            // the type.
            var MouseOverMetadata = new FrameworkPropertyMetadata((System.Windows.Application.Current.Properties["BackgrounColorMouseOver"] != null) ? converter.ConvertFromString(System.Windows.Application.Current.Properties["BackgrounColorMouseOver"].ToString()) as SolidColorBrush : null);
            MouseOverProperty = DependencyProperty.RegisterAttached("MouseOver", typeof(SolidColorBrush), typeof(BtnImageWithText), MouseOverMetadata);
            // Brushes.Black is a shared frozen brush, so every element without its own ColorTitle
            // gets that same instance.
            var ColorTitleMetadata = new FrameworkPropertyMetadata(Brushes.Black);
            ColorTitleProperty = DependencyProperty.RegisterAttached("ColorTitle", typeof(SolidColorBrush), typeof(BtnImageWithText), ColorTitleMetadata);
            var ColorIsCheckedMetadata = new FrameworkPropertyMetadata(null);
            ColorIsCheckedProperty = DependencyProperty.RegisterAttached("ColorIsChecked", typeof(SolidColorBrush), typeof(BtnImageWithText), ColorIsCheckedMetadata);
            // The literal must stay an int. A double such as 14.0 would not match typeof(int), and
            // registration would throw.
            var FontSizeColorTitleMetadata = new FrameworkPropertyMetadata(14);
            FontSizeProperty = DependencyProperty.RegisterAttached("FontSize", typeof(int), typeof(BtnImageWithText), FontSizeColorTitleMetadata);
        }
    }
}
