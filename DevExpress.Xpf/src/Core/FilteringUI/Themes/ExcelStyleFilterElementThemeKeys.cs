/*
 * Names the theme resource keys for the Excel-style filter element: its templates, header parts,
 * brushes, colors and the top area of the filter values container. Each member maps to a string
 * key through KeyInString.
 */
using System.Resources;
namespace DevExpress.Xpf.Core.FilteringUI.Themes {
	public enum ExcelStyleFilterElementThemeKeys {
		/// <summary>
		/// Template resolves to a key ending in Style, not Template, so the member name does not
		/// tell which kind of resource it names.
		/// </summary>
		[KeyInString("ExcelStyleFilterElementStyle")]
		Template,
		#region ExcelStyleElement
		[KeyInString("ExcelStyleFilterElementFilterRulesTemplate")]
		FilterRulesTemplate,
		[KeyInString("ExcelStyleFilterElementFilterValuesTemplate")]
		FilterValuesTemplate,
		[KeyInString("ExcelStyleFilterElementHeaderStyle")]
		HeaderStyle,
		[KeyInString("ExcelStyleFilterElementHeaderTemplate")]
		HeaderTemplate,
		[KeyInString("ExcelStyleFilterElementHeaderSeparatorTemplate")]
		HeaderSeparatorTemplate,
		[KeyInString("ExcelStyleFilterElementHeaderBackgroundTemplate")]
		HeaderBackgroundTemplate,
		[KeyInString("ExcelStyleFilterElementFocusedHeaderBackgroundTemplate")]
		FocusedHeaderBackgroundTemplate,
		[KeyInString("ExcelStyleFilterElementBorderBrush")]
		BorderBrush,
		[KeyInString("ExcelStyleFilterElementBackground")]
		Background,
		[KeyInString("ExcelStyleFilterElementHeaderPanelSeparatorColor")]
		HeaderPanelSeparatorColor,
		[KeyInString("ExcelStyleFilterElementHeaderPanelSelectionMarkerBackground")]
		HeaderPanelSelectionMarkerBackground,
		[KeyInString("ExcelStyleFilterElementHeaderPanelBottomBorderColor")]
		HeaderPanelBottomBorderColor,
		/// <summary>
		/// The key strings spell FilterValuesContainer, while these three member names say
		/// FilterValueContainer. The attribute text is what identifies the key.
		/// </summary>
		[KeyInString("ExcelStyleFilterElementFilterValuesContainerTopAreaMargin")]
		FilterValueContainerTopAreaMargin,
		[KeyInString("ExcelStyleFilterElementFilterValuesContainerTopAreaBackground")]
		FilterValueContainerTopAreaBackground,
		[KeyInString("ExcelStyleFilterElementFilterValuesContainerTopAreaBorderColor")]
		FilterValueContainerTopAreaBorderColor
		#endregion
	}
}
