/*
 * XAML markup extensions that build theme resource keys for the filter editor, Excel-style and
 * checked tree-list filter elements, and the filtering UI, each by closing ThemeKeyExtensionBase
 * over its key type.
 */
using System.Windows;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Core.FilteringUI.Themes {
	public class FilterEditorThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<FilterEditorThemeKeys> { }
	public class ExcelStyleFilterElementThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<ExcelStyleFilterElementThemeKeys> { }
	public class CheckedTreeListFilterElementThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<CheckedTreeListFilterElementThemeKeys> { }
	public class FilteringUIThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<FilteringUIThemeKeys> { }
}
