/*
 * Holds a single theme key, for a tool tip's control template.
 */
namespace DevExpress.Xpf.Utils.Themes {
	public enum ToolTipThemeKeys {
		ControlTemplate
	}
}
