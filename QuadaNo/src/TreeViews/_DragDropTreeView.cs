/*
 * Provides a TreeView whose TreeNodeWithID nodes can be dragged under other nodes. ItemDrag starts
 * the drag with the node as data. DragOver raises BeforeNodeDropOver so handlers can cancel,
 * refuses drops onto the dragged node's own descendants, and highlights the node under the cursor.
 * DragDrop moves the source under the target and raises AfterNodeDroped. The oldNode field carries
 * the highlighted node from DragOver to DragDrop, and the casts require every node to be a
 * TreeNodeWithID.
 */
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace QuadaNo.TreeViews 
{
	/// <summary>
	/// TreeView that supports DragDrop
	/// </summary>
	public class _DragDropTreeView : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Last node highlighted under the cursor, kept across DragOver events so its colors can be
		/// restored when the cursor moves on or the drop happens.
		/// </summary>
		TreeNodeWithID oldNode = null ;

		public event AfterNodeDropedEventHandler AfterNodeDroped ;

		public event BeforeNodeDropOverEventHandler BeforeNodeDropOver ;
		
		protected virtual void OnBeforeNodeDropOver(BeforeNodeDropOverEventArgs e)
		{
			if (BeforeNodeDropOver != null)
				BeforeNodeDropOver(this, e);
		}
		
		protected virtual void OnAfterNodeDroped(NodeEventArgs e)
		{
			if (AfterNodeDroped != null)
				AfterNodeDroped(this, e);
		}

		public _DragDropTreeView()
		{
			this.AllowDrop				= true;
			this.Cursor					= Cursors.Default;
			ImageIndex					= -1;
			this.Name					= "treeView1";
			SelectedImageIndex			= -1;
			TabIndex					= 0;
			this.DragOver				+= new DragEventHandler(this_DragOver);
			this.DragEnter				+= new System.Windows.Forms.DragEventHandler(this.this_DragEnter);
			this.ItemDrag				+= new System.Windows.Forms.ItemDragEventHandler(this.this_ItemDrag);
			this.DragDrop				+= new System.Windows.Forms.DragEventHandler(this.this_DragDrop);
		}

		private void this_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}

		private void this_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The node is fetched under its type's full name, the format under which DoDragDrop
			// stores the node object passed in ItemDrag.
			TreeNodeWithID sourceNode			= (TreeNodeWithID)e.Data.GetData("QuadaNo.TreeViews.TreeNodeWithID");
			TreeNodeWithID targetNode			= (TreeNodeWithID)this.GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));

			oldNode.BackColor			= this.BackColor; 
			oldNode.ForeColor			= this.ForeColor; 

			// A target for which IsNodeNew(true) holds ignores the drop, after the highlight has
			// already been cleared.
			if (targetNode.IsNodeNew(true))
				return ;

			if (targetNode != null && sourceNode != targetNode)
			{	
				targetNode.BackColor			= this.BackColor; 
				targetNode.ForeColor			= this.ForeColor; 

				// Removing through a node collection detaches the node from whatever parent it
				// has, so it can then be added under the target.
				this.Nodes.Remove(sourceNode);
				targetNode.Nodes.Add(sourceNode);
				NodeEventArgs nodeEventArgs = new NodeEventArgs() ;
				nodeEventArgs.Node = sourceNode ;
				this.OnAfterNodeDroped(nodeEventArgs);
			}
		}

		private void this_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeNodeWithID item = (TreeNodeWithID)e.Item;
			// All effects are offered here; DragOver narrows them to Move or None per target.
			DoDragDrop(item, DragDropEffects.All);
		}

		private void this_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeNodeWithID sourceNode			= (TreeNodeWithID)e.Data.GetData("QuadaNo.TreeViews.TreeNodeWithID");
			TreeNodeWithID targetNode			= (TreeNodeWithID)this.GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));

			BeforeNodeDropOverEventArgs beforeNodeDropOverEventArgs = new BeforeNodeDropOverEventArgs() ;
			beforeNodeDropOverEventArgs.SourceNode = sourceNode ;
			beforeNodeDropOverEventArgs.TargetNode = targetNode ;

			this.OnBeforeNodeDropOver(beforeNodeDropOverEventArgs) ;
			// A handler that sets Cancel makes the current target refuse the drop.
			if (beforeNodeDropOverEventArgs.Cancel)
			{
				e.Effect = DragDropEffects.None ;
				return ;
			}

			if (targetNode != null)
			{
				//cannot dragdrop into your own childs
				if (!this.IsMyParent(sourceNode, targetNode))
					e.Effect = DragDropEffects.Move;
				else
					e.Effect = DragDropEffects.None; 

				if (oldNode != null && oldNode != targetNode)
				{
					oldNode.BackColor		= this.BackColor; 
					oldNode.ForeColor		= this.ForeColor; 
				}

				// On the first DragOver of the control's life oldNode is still null, so the
				// highlight appears from the next event.
				if (oldNode != null)
				{
					targetNode.BackColor		= Color.DarkBlue; 
					targetNode.ForeColor		= Color.White; 
				}

				oldNode						= targetNode;
			}
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Walks up from Me through its parents and returns true when treeNode is among them. With
		/// A &gt; B &gt; C, IsMyParent(A, C) checks B, then A, and returns true. IsMyParent(C, A)
		/// reaches the root and returns false, and a node is never its own parent here.
		/// </summary>
		public bool IsMyParent(TreeNodeWithID treeNode, TreeNodeWithID Me)
		{
			TreeNodeWithID myParent = (TreeNodeWithID)Me.Parent ;
			if (myParent == null)
				return false;
			if (treeNode == myParent)
				return true;
			return IsMyParent(treeNode, myParent);
		}
	}
}
