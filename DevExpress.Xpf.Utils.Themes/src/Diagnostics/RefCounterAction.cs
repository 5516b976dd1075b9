/*
 * Lists three reference-counter actions: increase, decrease, or read the count.
 */
namespace DevExpress.Xpf.Utils.Themes.Diagnostics {
	public enum RefCounterAction {
		Increase,
		Decrease,
		GetValue,
	}
}
