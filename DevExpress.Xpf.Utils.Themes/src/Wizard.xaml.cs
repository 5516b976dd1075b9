/*
 * Holds one theme key, for the wizard background, with value zero.
 */
namespace DevExpress.Xpf.Utils.Themes {
	public enum WizardThemeKeys {
		WizardBackground,
	}
}
