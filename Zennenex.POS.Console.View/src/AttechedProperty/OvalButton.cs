/*
 * Declares attached properties for an image, a title, a font size and several brushes, whose
 * values XAML sets on an element and templates read back. The identifiers are readonly static
 * fields assigned only in the static constructor, which runs before any accessor touches them.
 * Three brush defaults (background, border and mouse-over) come from
 * Application.Current.Properties and are read once, when the type is first used. Later changes to
 * those entries do not reach the registered defaults. Each Get/Set pair reads or writes the
 * element's own value and falls back to those defaults.
 */
using System.Windows;
using System.Windows.Media;

namespace Zennenex.POS.Console.View.AttechedProperty
{
    public class OvalButton : DependencyObject
    {

        /// <summary>
        /// Its default comes from the "Background" application property. With no such entry,
        /// GetBackground returns null until a value is set on the element.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty;

        public static readonly DependencyProperty FontSizeProperty;


        public static readonly DependencyProperty ImageProperty;

        /// <summary>
        /// The type is SolidColorBrush, so the property system rejects a gradient or image brush
        /// given to this property.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty;
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty MouseOverProperty;
        public static readonly DependencyProperty ColorTitleProperty;
        public static readonly DependencyProperty ColorIsCheckedProperty;


        public static SolidColorBrush GetBackground(DependencyObject obj)
        {
            return (SolidColorBrush)obj.GetValue(BackgroundProperty);
        }

        public static void SetBackground(DependencyObject obj, SolidColorBrush value)
        {
            obj.SetValue(BackgroundProperty, value);
        }

        /// <summary>
        /// Unboxes to int. Because the registered type is int, XAML font sizes written with a
        /// fraction fail to parse.
        /// </summary>
        public static int GetFontSize(DependencyObject obj)
        {
            return (int)obj.GetValue(FontSizeProperty);
        }

        public static void SetFontSize(DependencyObject obj, int value)
        {
            obj.SetValue(FontSizeProperty, value);
        }

        public static ImageSource GetImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageProperty);
        }

        public static void SetImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageProperty, value);
        }

        public static SolidColorBrush GetBorderBrush(DependencyObject obj)
        {
            return (SolidColorBrush)obj.GetValue(BorderBrushProperty);
        }

        public static void SetBorderBrush(DependencyObject obj, SolidColorBrush value)
        {
            obj.SetValue(BorderBrushProperty, value);
        }
        /// <summary>
        /// Returns "" rather than null when no title was set on the element, since the registered
        /// default is an empty string.
        /// </summary>
        public static string GetTitle(DependencyObject obj)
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
        /// This runs on the first use of the type. It reads the "Background", "BorderBrushColor"
        /// and "BackgrounColorMouseOver" entries from Application.Current.Properties, so they should
        /// be set before any oval button is loaded. A missing entry leaves that default null.
        /// </summary>
        static OvalButton()
        {
            // One converter turns all three application-property values into brushes. Each value
            // is first turned into text with ToString, so any object whose text names a color,
            // such as "Red" or "#FFFF0000", gives a solid brush.
            BrushConverter converter = new BrushConverter();

            var ImageMetadata = new FrameworkPropertyMetadata(null);
            ImageProperty = DependencyProperty.RegisterAttached("Image", typeof(ImageSource), typeof(OvalButton), ImageMetadata);
            

            // Application.Current is read without a null check, so the type must first be used
            // inside a running application. A color string that BrushConverter cannot parse throws
            // here, and the type then fails to initialize.
            var BackgrounMetadata = new FrameworkPropertyMetadata((System.Windows.Application.Current.Properties["Background"] != null) ? converter.ConvertFromString(System.Windows.Application.Current.Properties["Background"].ToString()) as SolidColorBrush : null);
            BackgroundProperty = DependencyProperty.RegisterAttached("Background", typeof(SolidColorBrush), typeof(OvalButton), BackgrounMetadata);

            var BorderBrushMetadata = new FrameworkPropertyMetadata((System.Windows.Application.Current.Properties["BorderBrushColor"] != null) ? converter.ConvertFromString(System.Windows.Application.Current.Properties["BorderBrushColor"].ToString()) as SolidColorBrush: null);
            BorderBrushProperty = DependencyProperty.RegisterAttached("BorderBrush", typeof(SolidColorBrush), typeof(OvalButton), BorderBrushMetadata);
            var TitleMetadata = new FrameworkPropertyMetadata("");
            TitleProperty = DependencyProperty.RegisterAttached("Title", typeof(string), typeof(OvalButton), TitleMetadata);
            // Uses the same key and conversion as the mouse-over default in BtnImageWithText. If
            // both types are first used after the entry is set, both button kinds start with the
            // same hover color unless an element overrides it.
            var MouseOverMetadata = new FrameworkPropertyMetadata((System.Windows.Application.Current.Properties["BackgrounColorMouseOver"] != null) ? converter.ConvertFromString(System.Windows.Application.Current.Properties["BackgrounColorMouseOver"].ToString()) as SolidColorBrush : null);
            MouseOverProperty = DependencyProperty.RegisterAttached("MouseOver", typeof(SolidColorBrush), typeof(OvalButton), MouseOverMetadata);
            var ColorTitleMetadata = new FrameworkPropertyMetadata(Brushes.Black);
            ColorTitleProperty = DependencyProperty.RegisterAttached("ColorTitle", typeof(SolidColorBrush), typeof(OvalButton), ColorTitleMetadata);
            var ColorIsCheckedMetadata = new FrameworkPropertyMetadata(null);
            ColorIsCheckedProperty = DependencyProperty.RegisterAttached("ColorIsChecked", typeof(SolidColorBrush), typeof(OvalButton), ColorIsCheckedMetadata);
            // The default here is 12, unlike 14 for BtnImageWithText. The literal must stay an int
            // to match typeof(int).
            var FontSizeMetadata = new FrameworkPropertyMetadata(12);
            FontSizeProperty = DependencyProperty.RegisterAttached("FontSize", typeof(int), typeof(OvalButton), FontSizeMetadata);
        }
    }
}
