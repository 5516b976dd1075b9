/*
 * Holds one theme key, naming the user control's control template.
 */
namespace DevExpress.Xpf.Utils.Themes{
	public enum UserControlThemeKeys{
		ControlTemplate
	}
}
