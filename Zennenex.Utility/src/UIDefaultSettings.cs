/*
 * Fixed UI theme defaults exposed as read-only static properties that return constants. The first
 * groups give font family names, point sizes and System.Drawing colours for the category, ware,
 * functional and small functional areas. The WPF groups give font names, sizes and grid counts for
 * individual screen areas. Nothing can be changed at runtime, so changing a default means editing
 * the value returned here.
 */
using System.Drawing;

namespace Zennenex.Utility
{
    public static class UIDefaultSettings
    {

        #region Variables/Properties
        //Applicaion Category
        public static string ThemeFontNameCategory { get { return "B Titr"; } }
        /// <summary>
        /// Sizes are floats, so fractional values such as the 9.5 used below also fit.
        /// </summary>
        public static float ThemeFontSizeCategory { get { return 11; } }
        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so every colour here is fully opaque.
        /// </summary>
        public static Color ThemeNormalBackColorCategory { get { return Color.FromArgb(20, 82, 135); } }
        /// <summary>
        /// The same light grey (192, 192, 192) is the disabled fore colour in all four non-WPF
        /// groups.
        /// </summary>
        public static Color ThemeDisabledlForeColorCategory { get { return Color.FromArgb(192, 192, 192); } }
        /// <summary>
        /// The highlight background for a selected category, replacing the normal background above.
        /// </summary>
        public static Color ThemeSelectedBackColorCategory { get { return Color.FromArgb(0, 152, 153); } }
        /// <summary>
        /// White text on the category backgrounds.
        /// </summary>
        public static Color ThemeNormalForeColorCategory { get { return Color.FromArgb(255, 255, 255); } }

        //Application Ware
        public static string ThemeFontNameWare { get { return "B Titr"; } }
        /// <summary>
        /// One point larger than the category font.
        /// </summary>
        public static float ThemeFontSizeWare { get { return 12; } }
        public static Color ThemeNormalBackColorWare { get { return Color.FromArgb(69, 98, 117); } }
        public static Color ThemeDisabledlForeColorWare { get { return Color.FromArgb(192, 192, 192); } }
        /// <summary>
        /// The same value as ThemeNormalBackColorFunctional below, (69, 151, 179).
        /// </summary>
        public static Color ThemeSelectedBackColorWare { get { return Color.FromArgb(69, 151, 179); } }
        public static Color ThemeNormalForeColorWare { get { return Color.FromArgb(255, 255, 255); } }

        /// <summary>
        /// The functional groups switch to a different font and use black text, (0, 0, 0).
        /// </summary>
        public static string ThemeFontNameFunctional { get { return "B Nazanin"; } }
        public static float ThemeFontSizeFunctional { get { return 12; } }
        public static Color ThemeNormalBackColorFunctional { get { return Color.FromArgb(69, 151, 179); } }
        public static Color ThemeDisabledlForeColorFunctional { get { return Color.FromArgb(192, 192, 192); } }
        /// <summary>
        /// A darker shade than the functional normal background, so selection is visible.
        /// </summary>
        public static Color ThemeSelectedBackColorFunctional { get { return Color.FromArgb(64, 89, 98); } }
        public static Color ThemeNormalForeColorFunctional { get { return Color.FromArgb(0, 0, 0); } }
        public static string ThemeFontNameFunctionalSmall { get { return "B Nazanin"; } }
        /// <summary>
        /// The only difference from the functional group besides the selected colour: 9.5 instead
        /// of 12.
        /// </summary>
        public static float ThemeFontSizeFunctionalSmall { get { return 9.5f; } }
        public static Color ThemeNormalBackColorFunctionalSmall { get { return Color.FromArgb(69, 151, 179); } }
        public static Color ThemeDisabledlForeColorFunctionalSmall { get { return Color.FromArgb(192, 192, 192); } }
        /// <summary>
        /// Equal to the normal background just above, so selection does not change the background
        /// in this group.
        /// </summary>
        public static Color ThemeSelectedBackColorFunctionalSmall { get { return Color.FromArgb(69, 151, 179); } }
        public static Color ThemeNormalForeColorFunctionalSmall { get { return Color.FromArgb(0, 0, 0); } }

        //WPF Version Public Properties
        public static string WpfThemeFontNameCategory { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameWare { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameOrderHeader { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameOrderItems { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameHeaderOrderItems { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameOrderDescription { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameOrderDetails { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameOrderDetailsTotalPayment { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameOrderDetailsActions { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryCourierControl { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryList { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryListHeader { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryTxtSearchMember { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryFavoriteHeader { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryFavoriteTitle { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDeliveryFavoriteData { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDialogListHeader { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameDialogListBody { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameGlobalActions { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameTable { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameTablePrice { get { return "IRANSans(FaNum) Light"; } }
        public static string WpfThemeFontNameTableTime { get { return "IRANSans(FaNum) Light"; } }

        /// <summary>
        /// Literals with and without the f suffix, such as 15 and 15f, all return the same float
        /// type.
        /// </summary>
        public static float WpfThemeFontSizeCategory { get { return 15; } }
        public static float WpfThemeFontSizeWare { get { return 15f; } }
        public static float WpfThemeFontSizeOrderHeader { get { return 13f; } }
        public static float WpfThemeFontSizeOrderItems { get { return 14; } }
        public static float WpfThemeFontSizeHeaderOrderItems { get { return 14; } }
        public static float WpfThemeFontSizeOrderDescription { get { return 14; } }
        public static float WpfThemeFontSizeOrderDetails { get { return 14; } }
        /// <summary>
        /// At 28, the total payment text is the largest WPF size, twice the 14 used for the other
        /// order details.
        /// </summary>
        public static float WpfThemeFontSizeOrderDetailsTotalPayment { get { return 28f; } }
        public static float WpfThemeFontSizeOrderDetailsActions { get { return 13F; } }
        public static float WpfThemeFontSizeDeliveryCourierControl { get { return 15f; } }
        public static float WpfThemeFontSizeDeliveryList { get { return 14f; } }
        public static float WpfThemeFontSizeDeliveryListHeader { get { return 14f; } }
        public static float WpfThemeFontSizeDeliveryTxtSearchMember { get { return 14f; } }
        public static float WpfThemeFontSizeDeliveryFavoriteHeader { get { return 14f; } }
        public static float WpfThemeFontSizeDeliveryFavoriteTitle { get { return 14f; } }
        public static float WpfThemeFontSizeDeliveryFavoriteData { get { return 15f; } }
        public static float WpfThemeFontSizeDialogListHeader { get { return 15f; } }
        public static float WpfThemeFontSizeDialogListBody { get { return 14f; } }
        public static float WpfThemeFontSizeGlobalActions { get { return 15f; } }
        /// <summary>
        /// Table text is 20, larger than its time (14) and price (16) lines below.
        /// </summary>
        public static float WpfThemeFontSizeTable { get { return 20f; } }
        public static float WpfThemeFontSizeTableTime { get { return 14f; } }
        public static float WpfThemeFontSizeTablePrice { get { return 16f; } }

        /// <summary>
        /// An integer count, unlike the font sizes above.
        /// </summary>
        public static int WpfNumberOfWareCategories { get { return 4; } }
        /// <summary>
        /// Combined with WpfColumnNumberWares, this gives a 6 by 4 arrangement, that is 24 cells.
        /// </summary>
        public static int WpfRowNumberWares { get { return 6; } }
        public static int WpfColumnNumberWares { get { return 4; } }
        /// <summary>
        /// The default for WPF wares is to show no image.
        /// </summary>
        public static bool WpfHasImageWare { get { return false; } }
        #endregion
    }
}
