/*
 * Maps key presses to add and remove commands: Insert adds and Delete removes with no modifier or
 * Shift alone, while keypad Add and Subtract count only with no modifier, so Ctrl+Insert matches
 * neither.
 */
using System.Windows.Input;

namespace DevExpress.Xpf.Core.FilteringUI {
	static class CommandButtonHelper {
		public static bool IsAddKey(Key key, ModifierKeys modifiers) {
			return (key == Key.Insert && IsShiftNone(modifiers))
				|| (key == Key.Add && IsNone(modifiers));
		}
		public static bool IsRemoveKey(Key key, ModifierKeys modifiers) {
			return (key == Key.Delete && IsShiftNone(modifiers))
				|| (key == Key.Subtract && IsNone(modifiers));
		}
		static bool IsShiftNone(ModifierKeys modifiers) {
			return IsNone(modifiers) || modifiers == ModifierKeys.Shift;
		}
		static bool IsNone(ModifierKeys modifiers) {
			return modifiers == ModifierKeys.None;
		}
	}
}
