using System.Drawing;
using System.Windows.Forms;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.Infrastructure.UserInterface.WinForms.Common
{
    /// <summary>
    /// Touch-screen button that takes its font and colours from the theme block of its category
    /// </summary>
    public class LorviroButton : Button
    {
        public LorviroButtonCategory LorviroButtonCategory { get; set; }
        public StringFormatFlags Direction { get; set; }
        /// <summary>
        /// Only stored by this class; nothing here draws with it.
        /// </summary>
        public Color DisabledForeColor { get; set; }

        /// <summary>
        /// Applies the theme block of this button's category; a category without a block keeps the
        /// button's own look
        /// </summary>
        public void SetStyle(LorviroButtonStyle style)
        {
            // Each case passes the five values of its block in the same order: font name, size,
            // back colour, fore colour, disabled fore colour.
            switch (LorviroButtonCategory)
            {
                case LorviroButtonCategory.Category:
                    applyStyle(style.ThemeFontNameCategory, style.ThemeFontSizeCategory, style.ThemeNormalBackColorCategory, style.ThemeNormalForeColorCategory, style.ThemeDisabledlForeColorCategory);
                    break;
                case LorviroButtonCategory.Ware:
                    applyStyle(style.ThemeFontNameWare, style.ThemeFontSizeWare, style.ThemeNormalBackColorWare, style.ThemeNormalForeColorWare, style.ThemeDisabledlForeColorWare);
                    break;
                case LorviroButtonCategory.Functional:
                    applyStyle(style.ThemeFontNameFunctional, style.ThemeFontSizeFunctional, style.ThemeNormalBackColorFunctional, style.ThemeNormalForeColorFunctional, style.ThemeDisabledlForeColorFunctional);
                    break;
                case LorviroButtonCategory.FunctionalSmall:
                    applyStyle(style.ThemeFontNameFunctionalSmall, style.ThemeFontSizeFunctionalSmall, style.ThemeNormalBackColorFunctionalSmall, style.ThemeNormalForeColorFunctionalSmall, style.ThemeDisabledlForeColorFunctionalSmall);
                    break;
            }
        }

        private void applyStyle(string fontName, float fontSize, Color backColor, Color foreColor, Color disabledForeColor)
        {
            // The font is replaced only when both a name and a positive size are given; the
            // current style, such as bold, carries over.
            if (!string.IsNullOrEmpty(fontName) && fontSize > 0)
                Font = new Font(fontName, fontSize, Font.Style);
            // Colours are assigned unconditionally, so an unset colour in the style still
            // overrides the button's own.
            BackColor = backColor;
            ForeColor = foreColor;
            DisabledForeColor = disabledForeColor;
        }
    }
}
