/*
 * Builds template-choosing functions for filter operator editors. Each public method makes a
 * themed key from the owner's editor theme name and a selector resource key; GetTemplates then
 * looks the key up through the owner's resources and wraps the OperationModelTemplateSelector it
 * finds in a function.
 */
using System;
using DevExpress.Xpf.Core.FilteringUI.Themes;
using DevExpress.Xpf.Editors.Helpers;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Core.FilteringUI {
	static class FilterSelectorTemplatesHelper {
		internal static Func<FilterModel, DataTemplate> GetFilterEditorTempaltesSelector(FrameworkElement owner) {
			var key = new FilterEditorThemeKeyExtension { ResourceKey = FilterEditorThemeKeys.OperatorTemplateSelector, ThemeName = ThemeHelper.GetEditorThemeName(owner) };
			return GetTemplates(owner, key);
		}
		internal static Func<FilterModel, DataTemplate> GetMultiElementTempaltesSelector(FrameworkElement owner) {
			var key = new FilteringUIThemeKeyExtension { ResourceKey = FilteringUIThemeKeys.MultiFilterElementOperatorTemplateSelector, ThemeName = ThemeHelper.GetEditorThemeName(owner) };
			return GetTemplates(owner, key);
		}
		static Func<FilterModel, DataTemplate> GetTemplates(FrameworkElement owner, object key) {
			var selector = owner.TryFindResource(key) as OperationModelTemplateSelector;
			// A missing resource, or one of another type, yields a function that returns null for
			// every model, so callers always get something they can invoke.
			if(selector == null)
				return model => null;
			return (model) => selector.SelectTemplate(model, null);
		}
	}
}
