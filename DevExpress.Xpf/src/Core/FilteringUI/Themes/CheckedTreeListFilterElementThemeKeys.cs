/*
 * Lists the theme resource keys for the checked tree list filter element. Each member's
 * KeyInString attribute holds the key's string name, which carries a CheckedTreeListFilterElement
 * prefix that the member name omits.
 */
using System.Resources;
namespace DevExpress.Xpf.Core.FilteringUI.Themes {
	public enum CheckedTreeListFilterElementThemeKeys {
		[KeyInString("CheckedTreeListFilterElementStyle")]
		Template,
		[KeyInString("CheckedTreeListFilterElementTreeViewStyle")]
		TreeViewStyle,
		[KeyInString("CheckedTreeListFilterElementTreeViewTemplate")]
		TreeViewTemplate,
		[KeyInString("CheckedTreeListFilterElementTreeViewScrollViewerTemplate")]
		TreeViewScrollViewerTemplate,
		[KeyInString("CheckedTreeListFilterElementSearchControlStyle")]
		SearchControlStyle,
		[KeyInString("CheckedTreeListFilterElementSearchControlMargin")]
		SearchControlMargin,
		[KeyInString("CheckedTreeListFilterElementDataPresenterBackground")]
		DataPresenterBackground
	}
}
