/*
 * Return or Space count as activation keys; no other key does.
 */
using System.Windows.Input;

namespace DevExpress.Xpf.Core.FilteringUI {
	static class PopupInputHelper {
		public static bool IsActivationKey(Key key) {
			return key == Key.Return || key == Key.Space;
		}
	}
}
