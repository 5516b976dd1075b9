/*
 * A tree view that adds a right-click menu and keyboard shortcuts for cutting, pasting, deleting,
 * editing, adding nodes and moving nodes to the top level. Nodes marked by a cut are kept in
 * ChangeNodes together with changeNodeState, and both paste operations read that pair. Escape, a
 * drag over the control or a finished cut-paste empties the list and restores node colors.
 * Before/after events let subscribers cancel or follow moves, deletions and additions. Nodes are
 * cast to TreeNodeWithID throughout, so the tree must hold only that type.
 */
using System;
using System.Collections;
using System.Windows.Forms;	

namespace QuadaNo.TreeViews
{
	/// <summary>
	/// یک درختواره Drag & Drop
	/// </summary>
	public class DragDropTreeView : QuadaNo.TreeViews._DragDropTreeView
	{

		#region designer

		#region Variables
		/// <summary>
		/// نوع Copy یا Cut
		/// </summary>
		protected enum ChangeNodeState
		{
			/// <summary>
			/// بریدن
			/// </summary>
			Cut,
			/// <summary>
			/// کپی
			/// </summary>
			Copy
		}
		/// <summary>
		/// Assigned to the control's ContextMenu in InitializeComponent; its Popup handler
		/// re-evaluates which items are enabled every time it opens.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem MenuCut;
		private System.Windows.Forms.MenuItem MenuCopy;
		private System.Windows.Forms.MenuItem MenuDelete;
		private System.Windows.Forms.MenuItem MenuEdit;
		private System.Windows.Forms.MenuItem MenuProperty;
		private System.Windows.Forms.MenuItem MenuAddToRoot;
		private System.Windows.Forms.MenuItem MenuPasteToRoot;
		private System.Windows.Forms.MenuItem MenuPasteToBranch;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MenuAddNewBranch;
		private System.Windows.Forms.MenuItem MenuAddNewRoot;
		/// <summary>
		/// Mode handed to both paste methods; CutNode sets it to Cut, and as a fresh field it also
		/// starts as Cut because that is the enum's first member.
		/// </summary>
		private ChangeNodeState changeNodeState;
		/// <summary>
		/// Nodes waiting to be pasted; CutNode clears it first, so a cut leaves exactly one entry.
		/// While it is non-empty the menu disables Cut, Copy and Delete and enables both paste
		/// items.
		/// </summary>
		private ArrayList ChangeNodes = new ArrayList();
		#endregion

		#region Events
		/// <summary>
		/// یک ایونت جهت حذف داده ها 
		/// </summary>
		public event AfterDeleteNodeEventHandler AfterDeleteNode;
		/// <summary>
		/// یک ایونت برای آماده سازی قبل از
		/// تبدیل شدن یک نود به ریشه
		/// </summary>
		public event BeforeNodeMoveToRootHandler BeforeNodeMoveToRoot;
		/// <summary>
		/// یک ایونت جهت اعمال تغییرات پس
		/// از تبدیل شدن یک نود به ریشه
		/// </summary>
		public event AfterNodeMoveToRootHandler AfterNodeMoveToRoot;
		/// <summary>
		/// پس از اضافه کردن یک نود جدید رخ میدهد
		/// </summary>
		public event AfterAddNewNodeHandler AfterAddNewNode;
		/// <summary>
		/// قبل از حذف نود رخ میدهد
		/// </summary>
		public event BeforeDeleteNodeHandler BeforeDeleteNode;

		/// <summary>
		/// Each On method raises its event only when a handler is attached; the caller reads Cancel
		/// from the same args object after the handlers return.
		/// </summary>
		protected virtual void OnBeforeDeleteNode(BeforeDeleteNodeArgs e)
		{
			if (BeforeDeleteNode != null)
			{
				BeforeDeleteNode(this, e);
			}
		}

		protected virtual void OnAfterAddNewNode(AfterAddNewNodeArgs e) 
		{
			if (AfterAddNewNode != null)
			{
				AfterAddNewNode(this, e);
			}
		}
		protected virtual void OnAfterNodeMoveToRoot(AfterNodeMoveToRootArgs e) 
		{
			if (AfterNodeMoveToRoot != null)
			{
				AfterNodeMoveToRoot(this, e);
			}
		}

		protected virtual void OnAfterDeleteNode(NodeEventArgs e) 
		{
			if (AfterDeleteNode != null)
			{
				AfterDeleteNode(this,e);
			}
		}
	
		protected virtual void OnBeforeNodeMoveToRoot(BeforeNodeMoveToRootArgs e) 
		{
			if (BeforeNodeMoveToRoot != null)
			{
				BeforeNodeMoveToRoot(this,e);
			}

		}
		#endregion
	
		#region Methods
		public DragDropTreeView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.MenuAddToRoot = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuCut = new System.Windows.Forms.MenuItem();
			this.MenuCopy = new System.Windows.Forms.MenuItem();
			this.MenuPasteToRoot = new System.Windows.Forms.MenuItem();
			this.MenuPasteToBranch = new System.Windows.Forms.MenuItem();
			this.MenuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.MenuEdit = new System.Windows.Forms.MenuItem();
			this.MenuProperty = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MenuAddNewBranch = new System.Windows.Forms.MenuItem();
			this.MenuAddNewRoot = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.MenuAddToRoot,
																						 this.menuItem2,
																						 this.MenuCut,
																						 this.MenuCopy,
																						 this.MenuPasteToRoot,
																						 this.MenuPasteToBranch,
																						 this.MenuDelete,
																						 this.menuItem7,
																						 this.MenuEdit,
																						 this.MenuProperty,
																						 this.menuItem1,
																						 this.MenuAddNewBranch,
																						 this.MenuAddNewRoot});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// MenuAddToRoot
			// 
			this.MenuAddToRoot.Index = 0;
			this.MenuAddToRoot.Text = "انتقال به ر&یشه اصلی (Ctrl + U)";
			this.MenuAddToRoot.Click += new System.EventHandler(this.MenuAddToRoot_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// MenuCut
			// 
			this.MenuCut.Index = 2;
			this.MenuCut.Text = "&بریدن (Ctrl + X)";
			this.MenuCut.Click += new System.EventHandler(this.MenuCut_Click);
			// 
			// MenuCopy
			// 
			this.MenuCopy.Index = 3;
			this.MenuCopy.Text = "ک&پی (Ctrl + C)";
			this.MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
			// 
			// MenuPasteToRoot
			// 
			this.MenuPasteToRoot.Index = 4;
			this.MenuPasteToRoot.Text = "چسباندن به &ریشه (Ctrl + V)";
			this.MenuPasteToRoot.Click += new System.EventHandler(this.MenuPasteToRoot_Click);
			// 
			// MenuPasteToBranch
			// 
			this.MenuPasteToBranch.Index = 5;
			this.MenuPasteToBranch.Text = "چسباندن به &شاخه (Ctrl + B)";
			this.MenuPasteToBranch.Click += new System.EventHandler(this.MenuPasteToBranch_Click);
			// 
			// MenuDelete
			// 
			this.MenuDelete.Index = 6;
			this.MenuDelete.Text = "&حذف (Delete)";
			this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 7;
			this.menuItem7.Text = "-";
			// 
			// MenuEdit
			// 
			this.MenuEdit.Index = 8;
			this.MenuEdit.Text = "&ویرایش (Ctrl + E)";
			this.MenuEdit.Click += new System.EventHandler(this.MenuEdit_Click);
			// 
			// MenuProperty
			// 
			this.MenuProperty.Index = 9;
			this.MenuProperty.Text = "مشخصات (Ctrl + P)";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 10;
			this.menuItem1.Text = "-";
			// 
			// MenuAddNewBranch
			// 
			this.MenuAddNewBranch.Index = 11;
			this.MenuAddNewBranch.Text = "ایجاد شا&خه جدید (Ctrl + N)";
			this.MenuAddNewBranch.Click += new System.EventHandler(this.MenuAddNewBranch_Click);
			// 
			// MenuAddNewRoot
			// 
			this.MenuAddNewRoot.Index = 12;
			this.MenuAddNewRoot.Text = "ایجاد ریش&ه جدید (Ctrl + R)";
			this.MenuAddNewRoot.Click += new System.EventHandler(this.MenuAddNewRoot_Click);
			// 
			// DragDropTreeView
			// 
			this.ContextMenu = this.contextMenu1;
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ItemHeight = 17;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_MouseDown);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.this_DragOver);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.this_KeyUp);
			this.DoubleClick += new System.EventHandler(this.this_DoubleClick);

		}

		#endregion

		private void this_DoubleClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs just before the menu appears, so the enabled state always reflects the current
		/// selection and the pending list.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{

			MenuAddToRootDisplay(SelectedNode);
			MenuEditDisplay(SelectedNode);
			MenuCutDisplay();
			MenuPasteToRootDisplay();
			MenuCopyDisplay();
			MenuDeleteDisplay();
		}

		/// <summary>
		/// Mirrors the Delete key in this_KeyUp, which likewise deletes only when nothing is
		/// pending.
		/// </summary>
		private void MenuDeleteDisplay()
		{
			if (ChangeNodes.Count > 0)
			{
				MenuDelete.Enabled = false;
			}
			else
			{
				MenuDelete.Enabled = true;
			}

		}

		private void MenuCopyDisplay()
		{
			if (ChangeNodes.Count > 0)
			{
				MenuCopy.Enabled = false;
			}
			else
			{
				MenuCopy.Enabled = true;
			}

		}

		/// <summary>
		/// Sets both paste items together, since both depend only on whether ChangeNodes is empty.
		/// </summary>
		private void MenuPasteToRootDisplay()
		{
			if (ChangeNodes.Count > 0)
			{
				MenuPasteToRoot.Enabled	 = true;
				MenuPasteToBranch.Enabled = true;
			}
			else
			{
				MenuPasteToRoot.Enabled	 = false;
				MenuPasteToBranch.Enabled =false;
			}
		}

		private void MenuCutDisplay()
		{
			if (ChangeNodes.Count > 0)
			{
				MenuCut.Enabled	 = false;
			}
			else
			{
				MenuCut.Enabled	 = true;
			}
		}

		private void MenuEditDisplay(TreeNode treeNode)
		{
			if (treeNode == null)
			{
				MenuEdit.Enabled = false;
			}
			else
			{
				MenuEdit.Enabled = true;
			}
		}


		/// <summary>
		/// Enabled only for a selected node that has a parent; a top-level node has nothing to move
		/// out of.
		/// </summary>
		private void MenuAddToRootDisplay(TreeNode treeNode)
		{
			if (treeNode == null)
			{
				MenuAddToRoot.Enabled = false;
				return;
			}
			if ( treeNode.Parent == null)
			{
				MenuAddToRoot.Enabled = false;
			}
			else
			{
				MenuAddToRoot.Enabled = true;
			}

		}

		/// <summary>
		/// A right click selects the node under the pointer so the menu acts on it; clicking empty
		/// space yields null, which then disables Edit and Move-to-root on popup.
		/// </summary>
		private void this_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this.SelectedNode = GetTreeNodeAt(e.X,e.Y);
			}
		}

		private TreeNode GetTreeNodeAt(int X, int Y)
		{
			return GetNodeAt(new System.Drawing.Point(X,Y));
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// LabelEdit is switched on first because BeginEdit has no effect unless the tree allows
		/// label editing.
		/// </summary>
		private void EditNode(TreeNode treeNode)
		{
			if (treeNode == null)
				return;
			LabelEdit = true;
			treeNode.BeginEdit();
		}

		private void MenuAddToRoot_Click(object sender, System.EventArgs e)
		{
			MoveNodeToRoot(SelectedNode);
		}

		/// <summary>
		/// Raises BeforeNodeMoveToRoot and stops if a handler sets Cancel; otherwise detaches the
		/// node and appends it at the end of the top-level list. AfterNodeMoveToRoot is raised even
		/// when the node was already top-level.
		/// </summary>
		private void MoveNodeToRoot(TreeNode treeNode)
		{
			if (treeNode == null)
				return;

			BeforeNodeMoveToRootArgs beforeNodeMoveToRootArgs = new BeforeNodeMoveToRootArgs() ;
			beforeNodeMoveToRootArgs.Node = (TreeNodeWithID) treeNode;
			OnBeforeNodeMoveToRoot(beforeNodeMoveToRootArgs);
			if (beforeNodeMoveToRootArgs.Cancel)
			{
				return;
			}

			if (treeNode.Parent != null)
			{
				// Captured before removal, because a removed node no longer reports its TreeView.
				TreeView treeView = treeNode.TreeView;
				treeNode.Parent.Nodes.Remove(treeNode);
				treeView.Nodes.Add(treeNode);
			}

			AfterNodeMoveToRootArgs afterNodeMoveToRootArgs = new AfterNodeMoveToRootArgs();
			afterNodeMoveToRootArgs.Node = (TreeNodeWithID) treeNode;
			OnAfterNodeMoveToRoot(afterNodeMoveToRootArgs);
		}

		private void MenuEdit_Click(object sender, System.EventArgs e)
		{
			EditNode(SelectedNode);

		}

		private void MenuCut_Click(object sender, System.EventArgs e)
		{
			CutNode(SelectedNode);
		}

		private void CopyNode(TreeNode treeNode)
		{

		}

		/// <summary>
		/// Replaces any earlier pending node, records Cut mode and paints the node red as a marker;
		/// ClearChangeNodes later restores its color.
		/// </summary>
		private void CutNode(TreeNode treeNode)
		{
			if (treeNode == null)
				return;

			ClearChangeNodes(ChangeNodes);
			changeNodeState = ChangeNodeState.Cut;
			ChangeNodes.Add(treeNode);
			treeNode.ForeColor = System.Drawing.Color.Red;
		
		}

		private void MenuDelete_Click(object sender, System.EventArgs e)
		{
			DeleteNode((TreeNodeWithID) SelectedNode);
		}

		/// <summary>
		/// Order of checks: handlers may cancel, then a node with children is refused with a
		/// message, then the user must confirm. AfterDeleteNode is raised before removal, so
		/// handlers still see the node in the tree.
		/// </summary>
		private void DeleteNode(TreeNodeWithID treeNode)
		{
			BeforeDeleteNodeArgs e = new BeforeDeleteNodeArgs();
			e.Node = treeNode;
			OnBeforeDeleteNode(e);
			if (e.Cancel)
			{
				return;
			}

			if (treeNode == null)
				return;
		
			if (treeNode.Nodes.Count > 0)
			{
				MessageBox.Show(".ابتدا شاخه ها را حذف کنید");
				return;
			}

			if (MessageBox.Show("آیا اطمینان دارید ؟", "حذف", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				NodeEventArgs nodeEventArgs = new NodeEventArgs();
				nodeEventArgs.Node = treeNode;
				OnAfterDeleteNode(nodeEventArgs);
				treeNode.TreeView.Nodes.Remove(treeNode);
			}
		}

		/// <summary>
		/// Matches the text form of KeyData, where modifiers follow the key; Ctrl+X gives "X,
		/// Control", while Ctrl+Shift+X gives "X, Shift, Control" and matches no case.
		/// </summary>
		private void this_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyData.ToString())
			{
				case "Escape":
					ClearChangeNodes(ChangeNodes);
					break;
				case "Delete":
					if (ChangeNodes.Count == 0)
						DeleteNode((TreeNodeWithID) SelectedNode);
					break;
				case "X, Control":
					CutNode(SelectedNode);
					break;
				case "V, Control":
					PasteToRoot(ChangeNodes,SelectedNode,changeNodeState);
					break;
				case "B, Control":
					PasteToBranch(ChangeNodes,SelectedNode,changeNodeState);
					break;
				case "C, Control":
					CopyNode(SelectedNode);
					break;
				case "R, Control":
					AddNewRootNode(SelectedNode,this);
					break;
				case "N, Control":
					AddNewBranchNode(SelectedNode);
					break;
				case "E, Control":
					EditNode(SelectedNode);
					break;
				case "U, Control":
					MoveNodeToRoot(SelectedNode);
					break;

			}
		}

		/// <summary>
		/// Nodes still in a tree get that tree's colors back; nodes no longer in any tree are only
		/// dropped from the list.
		/// </summary>
		private void ClearChangeNodes(ArrayList Nodes)
		{
			for(int i = 0; i < Nodes.Count ; i++)
			{
				TreeNode tn;
				tn = (TreeNode) Nodes[i];
				if(tn.TreeView!=null)
				{
					tn.BackColor = tn.TreeView.BackColor;
					tn.ForeColor = tn.TreeView.ForeColor;
				}

			}
			Nodes.Clear();
		}

		/// <summary>
		/// Any drag over the control abandons a pending cut.
		/// </summary>
		private void this_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			ClearChangeNodes(ChangeNodes);			
		}

		private void MenuCopy_Click(object sender, System.EventArgs e)
		{
			CopyNode(SelectedNode);
		}

		private void MenuPasteToRoot_Click(object sender, System.EventArgs e)
		{
			PasteToRoot(ChangeNodes,SelectedNode,changeNodeState);
		}

		/// <summary>
		/// Places each pending node as a sibling right after CurrentNode. When the target is the
		/// pending node itself or IsMyParent holds between them, a cut is abandoned and the list
		/// cleared.
		/// </summary>
		private void PasteToRoot(ArrayList treeNodes,TreeNode CurrentNode,ChangeNodeState State)
		{
			if (CurrentNode == null)
				return;

			for (int i = 0; i < ChangeNodes.Count; i++)
			{
				//اگر پدر و فرزند برابر باشند یا بودند
				if (CurrentNode == (TreeNode) ChangeNodes[i] ||
					IsMyParent((TreeNodeWithID)ChangeNodes[i],(TreeNodeWithID)CurrentNode) 
					)
				{
					//اگر نود کپی نباشد
					if (State != ChangeNodeState.Copy)
					{
						ClearChangeNodes(ChangeNodes);
						continue;
					}
				}

				switch (State)
				{
				
					case ChangeNodeState.Copy:
						TreeNode tmpTreeNode;
						// The clone is reset to the tree's own colors so it does not carry the red
						// cut marker.
						tmpTreeNode = (TreeNode) ((TreeNode) ChangeNodes[i]).Clone();
						tmpTreeNode.BackColor = CurrentNode.TreeView.BackColor;
						tmpTreeNode.ForeColor = CurrentNode.TreeView.ForeColor;
						// Inserts into the top-level collection when the target has no parent,
						// otherwise into the parent's collection.
						if(CurrentNode.Parent == null)
						{
							CurrentNode.TreeView.Nodes.Insert(CurrentNode.Index + 1,tmpTreeNode);
						}
						else
						{
							CurrentNode.Parent.Nodes.Insert(CurrentNode.Index + 1,tmpTreeNode);
						}
						break; 

					case ChangeNodeState.Cut: 

						TreeNode CutNode;
						CutNode = (TreeNode) ChangeNodes[i];
						if(CurrentNode.Parent == null)
						{
							// Index is read after the removal; with the cut node at 1 and the
							// target at 3, the target moves to 2 and the node is inserted at 3,
							// directly after it.
							CurrentNode.TreeView.Nodes.Remove(CutNode);
							CurrentNode.TreeView.Nodes.Insert(CurrentNode.Index + 1,CutNode);
						}
						else
						{
							CurrentNode.Parent.Nodes.Remove(CutNode);
							CurrentNode.Parent.Nodes.Insert(CurrentNode.Index + 1,CutNode);
						}
						// The list is cleared before SetParent runs on the moved node.
						ClearChangeNodes(ChangeNodes);
						((TreeNodeWithID) CutNode).SetParent();
						break;
						
						

				}
			}

		}

		private void MenuPasteToBranch_Click(object sender, System.EventArgs e)
		{
			PasteToBranch(ChangeNodes,SelectedNode,changeNodeState);

		}

		/// <summary>
		/// Same checks as PasteToRoot, but each pending node becomes the last child of CurrentNode.
		/// </summary>
		private void PasteToBranch(ArrayList treeNodes,TreeNode CurrentNode,ChangeNodeState State)
		{
			if (CurrentNode == null)
				return;

			for (int i = 0; i < ChangeNodes.Count; i++)
			{
				//اگر پدر و فرزند برابر باشند یا بودند
				if (CurrentNode == (TreeNode) ChangeNodes[i] ||
					IsMyParent((TreeNodeWithID)ChangeNodes[i],(TreeNodeWithID)CurrentNode) 
					)
				{
					//اگر نود کپی نباشد
					if (State != ChangeNodeState.Copy)
					{
						ClearChangeNodes(ChangeNodes);
						continue;
					}
				}

				switch (State)
				{
				
					case ChangeNodeState.Copy:

						TreeNodeWithID CopyedNode;

						// A copied node is treated as new: after adding it, AfterAddNewNode is
						// raised before SetParent runs.
						CopyedNode = (TreeNodeWithID) ((TreeNode) ChangeNodes[i]).Clone();
						CopyedNode.BackColor = CurrentNode.TreeView.BackColor;
						CopyedNode.ForeColor = CurrentNode.TreeView.ForeColor;
						CurrentNode.Nodes.Add(CopyedNode);
					
						AfterAddNewNodeArgs e;
						e = new AfterAddNewNodeArgs();
						e.Node = CopyedNode;
						OnAfterAddNewNode(e);
						CopyedNode.SetParent();
						break; 

					case ChangeNodeState.Cut: 

						TreeNodeWithID CutNode;
						CutNode = (TreeNodeWithID) ChangeNodes[i];
						// Removes from the tree's top-level collection, then appends as a child of
						// the target.
						CurrentNode.TreeView.Nodes.Remove(CutNode);
						CurrentNode.Nodes.Add(CutNode);
						ClearChangeNodes(ChangeNodes);
						CutNode.SetParent();
						break;
						
						

				}
			}


		}

		private void MenuAddNewBranch_Click(object sender, System.EventArgs e)
		{
			AddNewBranchNode(SelectedNode);
		}

		/// <summary>
		/// Returns without adding when the current node reports IsNodeNew(true). Otherwise it adds
		/// an empty child, selects it, raises AfterAddNewNode and only then opens the label editor.
		/// </summary>
		private void AddNewBranchNode(TreeNode currentNode)
		{

			if (currentNode == null)
			{
				return;
			}

			if (((TreeNodeWithID) currentNode).IsNodeNew(true) )
			{
				return;
			}
			TreeNodeWithID newNode;
			newNode = new TreeNodeWithID();
			newNode.Text = "";
			currentNode.Nodes.Add(newNode);

			// TreeView is reached through the new node, which only has one after Nodes.Add.
			newNode.TreeView.SelectedNode = newNode;

			AfterAddNewNodeArgs e;
			e = new AfterAddNewNodeArgs();
			e.Node = newNode;
			OnAfterAddNewNode(e);

			newNode.TreeView.LabelEdit = true;
			newNode.BeginEdit();

		}

		private void MenuAddNewRoot_Click(object sender, System.EventArgs e)
		{
			AddNewRootNode(SelectedNode,this);
		}

		/// <summary>
		/// Adds an empty sibling at the current node's level: top level when nothing is selected or
		/// the current node has no parent, otherwise at the end of the current node's parent.
		/// </summary>
		private void AddNewRootNode(TreeNode currentNode,TreeView treeView)
		{

			if (currentNode != null && ((TreeNodeWithID) currentNode).IsNodeNew(true))
			{
				return;
			}
			TreeNodeWithID newNode;
			newNode = new TreeNodeWithID();
			newNode.Text = "";
		
			if( currentNode == null || currentNode.Parent == null)
			{
				treeView.Nodes.Add(newNode);
			}
			else
			{
				currentNode.Parent.Nodes.Add(newNode);
			}
			AfterAddNewNodeArgs e;
			e = new AfterAddNewNodeArgs();
			e.Node = newNode;
			OnAfterAddNewNode(e);


			newNode.TreeView.SelectedNode	= newNode;
			newNode.TreeView.LabelEdit = true;
			newNode.BeginEdit();
		}

		#endregion






	}
}
