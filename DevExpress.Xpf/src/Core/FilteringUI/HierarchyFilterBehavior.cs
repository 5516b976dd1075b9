/*
 * Behavior for a TreeListView showing NodeBase<NodeValueInfo> nodes; it subscribes to node
 * filtering, display text and preview key events on attach and unsubscribes on detach. Node
 * visibility and text come from the node objects themselves, some keys are swallowed on root
 * nodes, and LockUpdates brackets data updates of the view's data control.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System.Windows;
using DevExpress.Xpf.Core.FilteringUI.Native;
using System.Windows.Input;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Core.FilteringUI {
	public class HierarchyFilterBehavior : Behavior<TreeListView> {
		public static readonly DependencyProperty LockUpdatesProperty =
			DependencyProperty.Register("LockUpdates", typeof(bool), typeof(HierarchyFilterBehavior), new PropertyMetadata(false, (d, e) => ((HierarchyFilterBehavior)d).OnLockUpdatesChanged()));
		public bool LockUpdates {
			get { return (bool)GetValue(LockUpdatesProperty); }
			set { SetValue(LockUpdatesProperty, value); }
		}
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.CustomNodeFilter += AssociatedObject_CustomNodeFilter;
			AssociatedObject.CustomColumnDisplayText += AssociatedObject_CustomColumnDisplayText;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
		}

		private void AssociatedObject_CustomColumnDisplayText(object sender, TreeListCustomColumnDisplayTextEventArgs e) {
			var node = e.Node?.Content as NodeBase<NodeValueInfo>;
			if(node != null)
				e.DisplayText = node.GetDisplayText();
		}
		private void AssociatedObject_CustomNodeFilter(object sender, TreeListNodeFilterEventArgs e) {
			var treeNode = e.Node.Content as NodeBase<NodeValueInfo>;
			if(treeNode == null)
				return;
			// Only contents of type NodeBase<NodeValueInfo> are decided here, by the node's own
			// IsVisible; other nodes return early with Visible and Handled left as they were.
			e.Visible = treeNode.IsVisible;
			e.Handled = true;
		}
		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e) {
			// Acts only when the focused node is a root (its RootNode is itself) and keyboard
			// focus is outside the search panel, so keys typed into the search panel are never
			// swallowed.
			if(AssociatedObject.FocusedNode == null || AssociatedObject.FocusedNode != AssociatedObject.FocusedNode.RootNode)
				return;
			if(AssociatedObject.IsKeyboardFocusInSearchPanel())
				return;
			// Keypad Subtract and the main minus key are marked handled during the preview stage,
			// so the view does not process them for a root node.
			if(e.Key == Key.Subtract || e.Key == Key.OemMinus) {
				e.Handled = true;
				return;
			}
			// The left-key test is given the flow direction, so which physical key counts as left
			// depends on right-to-left layout.
			if(RightToLeftHelper.IsLeftKey(e.Key, AssociatedObject.FlowDirection == FlowDirection.RightToLeft)) {
				e.Handled = true;
				return;
			}
		}
		protected override void OnDetaching() {
			base.OnDetaching();
			AssociatedObject.CustomNodeFilter -= AssociatedObject_CustomNodeFilter;
			AssociatedObject.CustomColumnDisplayText -= AssociatedObject_CustomColumnDisplayText;
			AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
		}
		/// <summary>
		/// Each change calls BeginDataUpdate or EndDataUpdate on the data control; a change made
		/// before attachment finds AssociatedObject null and is dropped, with no matching call
		/// later.
		/// </summary>
		private void OnLockUpdatesChanged() {
			if(LockUpdates)
				AssociatedObject?.DataControl.BeginDataUpdate();
			else
				AssociatedObject?.DataControl.EndDataUpdate();
		}
	}
}
