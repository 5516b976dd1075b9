/*
 * Holds the fonts and colors of one button theme as a plain data object of public fields, with no
 * logic or defaults of its own.
 */
namespace Zennenex.Infrastructure.Helpers
{
    /// <summary>
    /// Holds one theme as four parallel groups of six fields, one group per LorviroButtonCategory
    /// except Custom. Adding a category means adding a matching group here.
    /// </summary>
    public class LorviroButtonStyle
    {
        /// <summary>
        /// Unset fields keep their type defaults: a null font name, a size of 0 and Color.Empty for
        /// each color.
        /// </summary>
        public string ThemeFontNameCategory;
        public float ThemeFontSizeCategory;
        /// <summary>
        /// Each group covers the LorviroButtonState values unevenly: Normal has both back and fore
        /// colors, Disabled only a fore color and Selected only a back color.
        /// </summary>
        public System.Drawing.Color ThemeNormalBackColorCategory;
        public System.Drawing.Color ThemeDisabledlForeColorCategory;
        public System.Drawing.Color ThemeNormalForeColorCategory;
        public System.Drawing.Color ThemeSelectedBackColorCategory;

        public string ThemeFontNameWare;
        public float ThemeFontSizeWare;
        public System.Drawing.Color ThemeNormalBackColorWare;
        public System.Drawing.Color ThemeDisabledlForeColorWare;
        public System.Drawing.Color ThemeNormalForeColorWare;
        public System.Drawing.Color ThemeSelectedBackColorWare;

        public string ThemeFontNameFunctional;
        public float ThemeFontSizeFunctional;
        public System.Drawing.Color ThemeNormalBackColorFunctional;
        public System.Drawing.Color ThemeDisabledlForeColorFunctional;
        public System.Drawing.Color ThemeNormalForeColorFunctional;
        public System.Drawing.Color ThemeSelectedBackColorFunctional;

        /// <summary>
        /// FunctionalSmall has its own font and colors rather than sharing Functional's, so the two
        /// can differ.
        /// </summary>
        public string ThemeFontNameFunctionalSmall;
        public float ThemeFontSizeFunctionalSmall;
        public System.Drawing.Color ThemeNormalBackColorFunctionalSmall;
        public System.Drawing.Color ThemeDisabledlForeColorFunctionalSmall;
        public System.Drawing.Color ThemeNormalForeColorFunctionalSmall;
        public System.Drawing.Color ThemeSelectedBackColorFunctionalSmall;
    }
}
