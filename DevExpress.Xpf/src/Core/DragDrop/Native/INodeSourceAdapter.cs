/*
 * Declares how tree list nodes and data rows map to their source items, and how a view or node
 * yields its source list.
 */
using System.Collections;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpf.Data;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Core.DragDrop.Native{
	interface INodeSourceAdapter {
		object GetSourceItemFromNode(TreeListNode node);
		object GetSourceItemFromData(object data, TreeListView view);
		IList ExtractSource(TreeListView view);
		IList ExtractSource(TreeListNode node);
	}
}
