/*
 * Defines per-group theme settings for buttons and the enums that classify buttons by group, state
 * and kind. The style class holds only public fields and no logic. Each of its four blocks repeats
 * the same six settings: font name, font size, and the normal back, disabled fore, normal fore and
 * selected back colors.
 */
using System.Drawing;

namespace Zennenex.POS.Model.ModelBase
{
    /// <summary>
    /// Until assigned, font names are null, sizes are 0 and colors are Color.Empty, so readers must
    /// handle unset values.
    /// </summary>
    public class LorviroButtonStyle
    {
        public string ThemeFontNameCategory;
        public float ThemeFontSizeCategory;
        public Color ThemeNormalBackColorCategory;
        public Color ThemeDisabledlForeColorCategory;
        public Color ThemeNormalForeColorCategory;
        public Color ThemeSelectedBackColorCategory;

        public string ThemeFontNameWare;
        public float ThemeFontSizeWare;
        public Color ThemeNormalBackColorWare;
        public Color ThemeDisabledlForeColorWare;
        public Color ThemeNormalForeColorWare;
        public Color ThemeSelectedBackColorWare;

        public string ThemeFontNameFunctional;
        public float ThemeFontSizeFunctional;
        public Color ThemeNormalBackColorFunctional;
        public Color ThemeDisabledlForeColorFunctional;
        public Color ThemeNormalForeColorFunctional;
        public Color ThemeSelectedBackColorFunctional;

        public string ThemeFontNameFunctionalSmall;
        public float ThemeFontSizeFunctionalSmall;
        public Color ThemeNormalBackColorFunctionalSmall;
        public Color ThemeDisabledlForeColorFunctionalSmall;
        public Color ThemeNormalForeColorFunctionalSmall;
        public Color ThemeSelectedBackColorFunctionalSmall;

    }

    /// <summary>
    /// Custom, Normal and Primary have no matching field block in LorviroButtonStyle; only the other
    /// four groups carry theme values.
    /// </summary>
    public enum LorviroButtonCategory
    { Category, Ware, Functional, FunctionalSmall, Custom, Normal, Primary }

    /// <summary>
    /// This Normal is a different value from LorviroButtonCategory.Normal, because each enum scopes
    /// its own members.
    /// </summary>
    public enum LorviroButtonState
    { Normal, Selected, Disabled }

    public enum LorviroButtonType
    { LorviroButton, LorviroRadioButton, LorviroCheckBox };
}
