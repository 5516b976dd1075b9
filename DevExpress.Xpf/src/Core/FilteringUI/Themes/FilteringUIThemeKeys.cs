/*
 * Names shared filtering UI theme keys: the multi filter element style and its operator template
 * selector, and date periods element heights for normal and touch layouts.
 */
using System.Resources;
namespace DevExpress.Xpf.Core.FilteringUI.Themes {
	public enum FilteringUIThemeKeys {
		[KeyInString("MultiFilterElementStyle")]
		MultiFilterElementTemplate,
		[KeyInString("MultiFilterElementOperatorTemplateSelector")]
		MultiFilterElementOperatorTemplateSelector,
		[KeyInString("DatePeriodsFilterElementHeight")]
		DatePeriodsFilterElementHeight,
		[KeyInString("DatePeriodsFilterElementHeightTouch")]
		DatePeriodsFilterElementHeightTouch
	}
}
