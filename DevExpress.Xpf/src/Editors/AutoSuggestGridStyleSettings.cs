/*
 * Extends the auto suggest edit style settings so that, after the base settings are applied, the
 * editor gets a grid-based popup content template looked up in its theme.
 */
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Grid.Themes;

namespace DevExpress.Xpf.Editors {
	public class AutoSuggestGridStyleSettings : AutoSuggestEditStyleSettings {
		public override void ApplyToEdit(BaseEdit editor) {
			base.ApplyToEdit(editor);
			AutoSuggestEdit autoSuggestEdit = (AutoSuggestEdit)editor;
			// A popup content template set explicitly on the edit is kept, so the theme template
			// only fills in when none was given.
			if(autoSuggestEdit.IsPropertySet(PopupBaseEdit.PopupContentTemplateProperty))
				return;
			var themeKey = new AutoCompleteEditThemeKeyExtension() {
				ResourceKey = AutoCompleteEditGridThemeKeys.PopupContentTemplate,
				ThemeName = ThemeHelper.GetEditorThemeName(editor)
			};
			object template = editor.TryFindResource(themeKey);
			if(template != null)
				editor.SetCurrentValue(PopupBaseEdit.PopupContentTemplateProperty, template);
		}
	}
}
