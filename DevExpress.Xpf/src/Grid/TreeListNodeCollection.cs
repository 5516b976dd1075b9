/*
 * Prepares nodes as they are set up under a parent and ends an in-progress row edit before a node
 * is removed. Depth-first searches find the first or last visible node, descending only into
 * hidden nodes that are expanded. The non-generic ITreeListNodeCollection members cast to
 * TreeListNode and forward to the typed base methods.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Data.TreeList;
namespace DevExpress.Xpf.Grid {
	public class TreeListNodeCollection : TreeListNodeCollectionBase<TreeListNode>, ITreeListNodeCollection {
		public TreeListNodeCollection(TreeListNode owner) : base(owner) { }
		protected internal TreeListNode Owner { get { return OwnerCore; } }
		/// <summary>
		/// Checked state is initialized only in unbound mode, and the owner's ItemTemplate becomes
		/// both the node's Template and ItemTemplate, so it passes down each level.
		/// </summary>
		protected override void InitializeNode(TreeListNode currentNode, TreeListNode owner) {
			base.InitializeNode(currentNode, owner);
			if(currentNode.Controller != null && currentNode.Controller.IsUnboundMode) {
				currentNode.InitIsChecked();
			}
			if(owner != null && owner.ItemTemplate != null) {
				currentNode.Template = owner.ItemTemplate;
				currentNode.ItemTemplate = owner.ItemTemplate;
			}
		}
		protected override void RemoveItem(int index) {
			TreeListNode node = this[index];
			// Runs before the base removal, so the removed node is never left as the row being
			// edited.
			EnsureNotEditing(node);
			base.RemoveItem(index);
		}
		void EnsureNotEditing(TreeListNode node) {
			// Acts only when this node's valid row handle is the current controller row under
			// edit; the editor is closed before the row edit ends.
			if(node.DataProvider != null && node.DataProvider.IsCurrentRowEditing &&
				node.DataProvider.CurrentControllerRow == node.RowHandle && node.RowHandle != GridControl.InvalidRowHandle) {
				node.DataProvider.CloseActiveEditor();
				node.DataProvider.EndCurrentRowEdit();
			}
		}
		/// <summary>
		/// A visible node is returned without looking at its children. For [A hidden and expanded
		/// with visible child B, then visible C] the result is B; with no match it is null.
		/// </summary>
		protected internal TreeListNode GetFirstVisible() {
			for(int i = 0; i < Count; i++) {
				TreeListNode visibleNode = null;
				if(this[i].IsVisible) {
					return this[i];
				} else if(this[i].IsExpanded) {
					visibleNode = this[i].Nodes.GetFirstVisible();
				}
				if(visibleNode != null) {
					return visibleNode;
				}
			}
			return null;
		}
		/// <summary>
		/// Mirrors GetFirstVisible from the end. For [A visible, C hidden and expanded with visible
		/// child D] the result is D.
		/// </summary>
		protected internal TreeListNode GetLastVisible() {
			for(int i = Count - 1; i >= 0; i--) {
				TreeListNode visibleNode = null;
				if(this[i].IsVisible) {
					return this[i];
				} else if(this[i].IsExpanded) {
					visibleNode = this[i].Nodes.GetLastVisible();
				}
				if(visibleNode != null) {
					return visibleNode;
				}
			}
			return null;
		}
		/// <summary>
		/// Each explicit member casts its argument, so a node that is not a TreeListNode throws
		/// InvalidCastException.
		/// </summary>
		void ITreeListNodeCollection.Add(TreeListNodeBase node) {
			Add((TreeListNode)node);
		}
		void ITreeListNodeCollection.AddInternal(TreeListNodeBase node) {
			base.AddInternal((TreeListNode)node);
		}
		void ITreeListNodeCollection.Clear() {
			Clear();
		}
		int ITreeListNodeCollection.IndexOf(TreeListNodeBase node) {
			return IndexOf((TreeListNode)node);
		}
		void ITreeListNodeCollection.Insert(int index, TreeListNodeBase node) {
			Insert(index, (TreeListNode)node);
		}
		void ITreeListNodeCollection.Remove(TreeListNodeBase node) {
			Remove((TreeListNode)node);
		}
		void ITreeListNodeCollection.RemoveInternal(TreeListNodeBase node) {
			base.RemoveInternal((TreeListNode)node);
		}
		void ITreeListNodeCollection.SortNodes(IComparer<TreeListNodeBase> comparer) {
			SortNodes((IComparer<TreeListNode>)comparer);
		}
		TreeListNodeBase ITreeListNodeCollection.this[int index] {
			get { return this[index]; }
		}
		int ITreeListNodeCollection.Count {
			get { return Count; }
		}
		TreeListNodeBase ITreeListNodeCollection.FindNodeById(int id) {
			return base.FindNodeById(id);
		}
		void ITreeListNodeCollection.OnNodeIdChanged(TreeListNodeBase node, int oldId, int newId) {
			base.OnNodeIdChanged((TreeListNode)node, oldId, newId);
		}
		void ITreeListNodeCollection.UpdateIndices() {
			base.UpdateIndices();
		}
		int ITreeListNodeCollection.MinID {
			get { return minID; }
		}
		int ITreeListNodeCollection.MaxID {
			get { return maxID; }
		}
	}
}
