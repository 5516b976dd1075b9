/*
 * Names the theme resource keys of the filter editor: templates for the control, its rows, leaves,
 * groups, buttons and inplace editors, plus sizes, margins, brushes and styles. Each member's
 * KeyInString text is the key, and that text does not always follow the member name.
 */
using System.Resources;
namespace DevExpress.Xpf.Core.FilteringUI.Themes {
	public enum FilterEditorThemeKeys {
		#region FilterEditor
		/// <summary>
		/// ControlTemplate maps to FilterEditorTemplate, while the member named
		/// FilterEditorTemplate further down maps to the bare FilterEditor key. The two must not be
		/// swapped when referencing them.
		/// </summary>
		[KeyInString("FilterEditorTemplate")]
		ControlTemplate,
		[KeyInString("FilterEditorLeafTemplate")]
		LeafTemplate,
		[KeyInString("FilterEditorGroupTemplate")]
		GroupTemplate,
		[KeyInString("FilterEditorCustomExpressionTemplate")]
		CustomExpressionTemplate,
		[KeyInString("FilterEditorOperatorTemplateSelector")]
		OperatorTemplateSelector,
		[KeyInString("FilterEditorRowControlTemplate")]
		RowControlTemplate,
		[KeyInString("FilterEditorAddButtonControlTemplate")]
		AddButtonControlTemplate,
		[KeyInString("FilterEditorNewOperandButtonControlTemplate")]
		NewOperandButtonControlTemplate,
		[KeyInString("FilterEditorRemoveButtonControlTemplate")]
		RemoveButtonControlTemplate,
		[KeyInString("FilterEditorEditButtonControlTemplate")]
		EditButtonControlTemplate,
		/// <summary>
		/// Not every key names a template: this one and the MinWidth, MinHeight and CornerRadius
		/// keys below name measurements.
		/// </summary>
		[KeyInString("FilterEditorIconButtonWidth")]
		IconButtonWidth,
		[KeyInString("FilterEditorPropertySelectorStyle")]
		PropertySelectorStyle,
		[KeyInString("FilterEditorInplaceEditorTemplate")]
		InplaceEditorTemplate,
		[KeyInString("FilterEditorInplaceEditorCellMinWidth")]
		InplaceEditorCellMinWidth,
		[KeyInString("FilterEditorPropertySelectorForeground")]
		PropertySelectorForeground,
		[KeyInString("FilterEditorOperatorSelectorForeground")]
		OperatorSelectorForeground,
		[KeyInString("FilterEditorGroupOperatorSelectorForeground")]
		GroupOperatorSelectorForeground,
		[KeyInString("FilterEditorInplaceEditorActiveForeground")]
		InplaceEditorActiveForeground,
		[KeyInString("FilterEditorInplaceEditorInactiveForeground")]
		InplaceEditorInactiveForeground,
		[KeyInString("FilterEditorPropertySelectorBackground")]
		PropertySelectorBackground,
		[KeyInString("FilterEditorOperatorSelectorBackground")]
		OperatorSelectorBackground,
		[KeyInString("FilterEditorGroupOperatorSelectorBackground")]
		GroupOperatorSelectorBackground,
		/// <summary>
		/// Inplace editor colors come in Active and Inactive pairs for foreground, background and
		/// border brush.
		/// </summary>
		[KeyInString("FilterEditorInplaceEditorActiveBackground")]
		InplaceEditorActiveBackground,
		[KeyInString("FilterEditorInplaceEditorInactiveBackground")]
		InplaceEditorInactiveBackground,
		[KeyInString("FilterEditorInplaceEditorActiveBorderBrush")]
		InplaceEditorActiveBorderBrush,
		[KeyInString("FilterEditorInplaceEditorInactiveBorderBrush")]
		InplaceEditorInactiveBorderBrush,
		[KeyInString("FilterEditorRowMinHeight")]
		RowMinHeight,
		[KeyInString("FilterEditorItemCornerRadius")]
		ItemCornerRadius,
		/// <summary>
		/// Unlike its neighbours, this member keeps the FilterEditor prefix in its own name as well
		/// as in its key.
		/// </summary>
		[KeyInString("FilterEditorItemStyle")]
		FilterEditorItemStyle,
		[KeyInString("FilterEditorBackground")]
		Background,
		[KeyInString("FilterEditorBorderBrush")]
		BorderBrush,
		[KeyInString("FilterEditorForeground")]
		Foreground,
		[KeyInString("FilterEditorPropertySelectorContentMargin")]
		PropertySelectorContentMargin,
		[KeyInString("FilterEditorAddChildSplitButtonMouseOverFill")]
		AddChildSplitButtonMouseOverFill,
		[KeyInString("FilterEditor")]
		FilterEditorTemplate,
		/// <summary>
		/// Both dialog service keys are their member names without the Template suffix.
		/// </summary>
		[KeyInString("FilterEditorDialogServiceView")]
		FilterEditorDialogServiceViewTemplate,
		[KeyInString("FilterEditorDialogService")]
		FilterEditorDialogServiceTemplate
		#endregion
	}
}
