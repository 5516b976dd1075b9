/*
 * Enumerates keys for a themed window's resources, such as brushes, margins, paddings, sizes,
 * title settings, back-button and dialog-button visuals, and header item template providers. No
 * member has an explicit value, so each one's number is its declaration position, starting at zero
 * with WindowStyle.
 */
namespace DevExpress.Xpf.Utils.Themes {
	public enum ThemedWindowThemeKeys {
		WindowStyle,
		/// <summary>
		/// Active and Inactive members come in parallel pairs, one for each focus state of the
		/// window.
		/// </summary>
		WindowActiveBackground,
		WindowActiveBorderBrush,
		WindowActiveContentBackground,
		WindowActiveContentBorderBrush,
		WindowInactiveContentBorderBrush,
		WindowInactiveContentBackground,
		WindowInactiveBorderBrush,
		WindowInactiveBackground,
		WindowInactiveHeaderOpacity,
		WindowHeaderHeight,
		WindowIconHeight,
		WindowIconWidth,
		WindowIconStyle,
		WindowIconMargin,
		WindowToolbarMargin,
		WindowActiveHeaderBackground,
		WindowInactiveHeaderBackground,
		/// <summary>
		/// Ribbon variants parallel the plain header background, padding, title foreground and
		/// content border thickness keys.
		/// </summary>
		WindowRibbonActiveHeaderBackground,
		WindowRibbonInactiveHeaderBackground,
		WindowContentBorderThickness,
		WindowRibbonContentBorderThickness,
		WindowBorderThickness,
		WindowNormalPadding,
		HeaderNormalPadding,
		WindowRibbonPadding,
		HeaderRibbonPadding,
		SizeGripMargin,
		WindowTitleForeground,
		WindowRibbonTitleForeground,
		WindowTitleAlignment,
		WindowTitleControlMargin,
		WindowTitleFontSize,
		WindowTitleFontWeight,
		WindowContentForeground,
		HeaderControlBoxBackground,
		HeaderControlBoxBorderBrush,
		HeaderControlBoxBorderThickness,
		HeaderControlBoxVerticalAlignment,
		BackButtonTemplate,
		BackButtonBackgroundGlyph,
		BackButtonBackgroundNormalState,
		BackButtonBackgroundMouseoverState,
		BackButtonBackgroundPressedState,
		BackButtonForegroundNormalState,
		BackButtonForegroundMouseoverState,
		BackButtonForegroundPressedState,
		BackButtonStyle,
		DialogButtonStyle,
		DialogButtonTemplate,
		DialogButtonsControlStyle,
		DialogButtonsControlTemplate,
		DialogButtonsControlItemsPanelTemplate,
		DialogButtonsControlGroupStyle,
		HeaderItemControlCommonTemplateProvider,
		/// <summary>
		/// Adding new members after this one leaves existing numbers unchanged, while inserting
		/// earlier shifts every later value by one.
		/// </summary>
		HeaderItemControlCloseTemplateProvider,
	}
}
