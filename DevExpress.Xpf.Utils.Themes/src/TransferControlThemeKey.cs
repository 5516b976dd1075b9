/*
 * Three transfer-control style keys, numbered zero to two by declaration order.
 */
namespace DevExpress.Xpf.Utils.Themes {
	public enum TransferControlThemeKey {
		TransferControl_FadeStyle,
		TransferControl_TranslationFromLeftToRightStyle,
		TransferControl_Spin3DStyle
	}
}
