/*
 * Builds tree nodes from a DataSet through a chain of levels registered with AddLevel, with each
 * level's settings kept at one index of parallel lists. CreateNotes adds a node per row of one
 * level's table and follows named DataRelations down to child rows, setting text, Tag and an icon
 * pair per level. The context menu rebuilds the tree or checks or unchecks the roots. AfterCheck
 * keeps parent and child check marks in line, and CanExpand can block expansion.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace QuadaNo.TreeViews
{
	/// <summary>
	/// Summary description for TreeViewWithDataBinding.
	/// </summary>
	public class TreeViewWithDataBinding : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Indexed by level, with index 0 as the root. AddLevel fills all seven together, so they
		/// stay the same length.
		/// </summary>
		public System.Collections.ArrayList TableNames = new ArrayList();
		public System.Collections.ArrayList ColNames = new ArrayList();
		public System.Collections.ArrayList Relations = new ArrayList();
		public System.Collections.ArrayList ParentRelations = new ArrayList();
		public System.Collections.ArrayList ParentColNames = new ArrayList();
		public System.Collections.ArrayList ParentTableNames = new ArrayList();
		public System.Collections.ArrayList ValueColNames = new ArrayList();
		
		public System.Data.DataSet dataSet ;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private bool displayIcon = true;
		
		private bool canExpand = true;
	
		private bool checkInheritance = false;

		public TreeViewWithDataBinding()
		{
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			this.BeforeExpand +=new TreeViewCancelEventHandler(beforeExpand);	
		}

		private void beforeExpand (object sender, TreeViewCancelEventArgs e)
		{
			if(!canExpand)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] 
													{																												   
													 this.menuItem1,																													   
			         								  	 this.menuItem2,																													   
													 this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "بازسازی";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "انتخاب همه";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "انتخاب هیچ";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// TreeViewWithDataBinding
			// 
			this.ContextMenu = contextMenu1;
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Size = new System.Drawing.Size(192, 136);
			this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewWithDataBinding_AfterCheck);
			this.Enter += new System.EventHandler(this.TreeViewWithDataBinding_Enter);

		}
		#endregion

		public void ClearNotes()
		{
			//Delete All nodes
			this.Nodes.Clear();
		}

		/// <summary>
		/// Adds one child per row related through Relations[Level] and recurses one level deeper
		/// per call. Example: with three levels, the calls at Level 0 and 1 add children, and at
		/// Level 2 it returns since 2 &gt;= 3 - 1.
		/// </summary>
		private void CreateChiledNodes(int Level,DataRow Row,TreeNode Node)
		{
			if (Level >= TableNames.Count - 1)
				return;
			TreeNode childNode;
			foreach (DataRow ChildRow in Row.GetChildRows((string)this.Relations[Level]))	
			{
				childNode=null;
				// An empty ParentRelation takes the text from the child row's own column.
				// Otherwise the text comes from ParentColName of the row reached through that
				// relation.
				if  ((string)this.ParentRelations[Level+1] =="")
				{
					childNode = Node.Nodes.Add( ChildRow[ (string)ColNames[Level+1] ].ToString() ); 
				}
				else
				{
					childNode = Node.Nodes.Add( ChildRow.GetParentRow( ParentRelations[Level+1].ToString()  ) [  ParentColNames[Level+1].ToString()  ].ToString() );
				}
				if (ValueColNames[Level+1].ToString() != "")
					childNode.Tag = (object)(ChildRow[ValueColNames[Level+1].ToString()]);
				CreateChiledNodes(Level+1,ChildRow,childNode);
				if (displayIcon)
				{
					// Each level owns an image pair, even for normal and odd for selected.
					// Children of level 0 get 2 and 3.
					childNode.ImageIndex = Level*2+2;
					childNode.SelectedImageIndex = Level*2+3;
				}
			}
		}
	
		/// <summary>
		/// Existing nodes are kept, so rebuilding needs ClearNotes first, as the refresh item does.
		/// Root text always comes from ColNames[StartLevel]. Root Tags hold the value as a string,
		/// while child Tags hold the raw value.
		/// </summary>
		public void CreateNotes(int StartLevel)
		{
			for(int i=0;i<=dataSet.Tables[(string)TableNames[StartLevel]].Rows.Count-1;i++)
			{
				TreeNode Node;
				Node = Nodes.Add(dataSet.Tables[(string)TableNames[StartLevel]].Rows[i][(string)ColNames[StartLevel]].ToString());
				if (ValueColNames[StartLevel].ToString() != "")
					Node.Tag = (object)dataSet.Tables[(string)TableNames[StartLevel]].Rows[i][ValueColNames[StartLevel].ToString()].ToString();
				if (displayIcon)
				{
					Node.ImageIndex = StartLevel*2;
					Node.SelectedImageIndex = StartLevel*2+1;
				}
				//#بازسازی زیر مجموعه هااز حلقه زیر شروع می شوند
				CreateChiledNodes(StartLevel,dataSet.Tables[(string)TableNames[StartLevel]].Rows[i],Node);
			}
		}
		
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.ClearNotes();
			this.CreateNotes(0);
		}
		
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			SetCheckAllNodes(true);
		
		}
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			SetCheckAllNodes(false);
		}
		/// <summary>
		/// Only roots are set here; children follow through AfterCheck when CheckInheritance is on.
		/// </summary>
		public void SetCheckAllNodes( bool check )
		{ 
			if ( this.CheckBoxes ) 
				foreach( TreeNode tn in this.Nodes )
					tn.Checked = check ;
		}
		/// <summary>
		/// Call once per level, root first. The last level's Relation is never read.
		/// </summary>
		public void AddLevel(string TableName,string ColName,string Relation,string ParentTableName,string ParentColName,string ParentRelation,string ValueMember)
		{
			TableNames.Add((object)TableName);
			Relations.Add((object)Relation);
			ColNames.Add((object)ColName);
			ParentColNames.Add((object)ParentColName);
			ParentRelations.Add((object)ParentRelation);
			ParentTableNames.Add((object)ParentTableName);
			ValueColNames.Add((object)ValueMember);
		}
		
		public void SetImageList(ImageList III)
		{
			this.ImageList = III;
		}

		public bool DisplayIcon
		{
			get
			{
				return displayIcon;
			}
			set
			{
				displayIcon = value;
			}
		}

		[DefaultValue(false), Browsable(true), Category("Behavior")]
		public bool CheckInheritance
		{
			get
			{
				return checkInheritance;
			}
			set
			{
				checkInheritance = value;
			}
		}
	
		/// <summary>
		/// True while a change is pushed up to a parent, so the parent's AfterCheck does not push
		/// its state back down to its other children.
		/// </summary>
		private bool parentUpdate = false;
		private void TreeViewWithDataBinding_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if ( checkInheritance && !parentUpdate )
			{
				foreach ( TreeNode tn in e.Node.Nodes )
				{
					parentUpdate = false;
					tn.Checked = e.Node.Checked;
				}
			}
			// Unchecking a child unchecks the parent. setNodeState then recomputes the parent from
			// all its children, which can raise AfterCheck on it and climb further.
			if ( e.Node.Parent != null )
			{
				parentUpdate = true;
				if ( !e.Node.Checked )
					e.Node.Parent.Checked = false;

				this.setNodeState(e.Node.Parent);
				parentUpdate = false;
			}
		}

		/// <summary>
		/// All children checked makes the node checked and none makes it unchecked, both in regular
		/// font. A mix underlines the node and leaves its check unchanged. Example: checked then
		/// unchecked children stop the loop at the second child.
		/// </summary>
		private void setNodeState(TreeNode node)
		{
			bool all = true;
			bool none = true;
			bool canU = false;
			foreach ( TreeNode tn in node.Nodes )
			{
				if(tn.Checked)
					none = false;
				else
					all = false;
				if (!all & !none)
				{
					canU = true;
					break;
				}
			}
			if ( canU )
                node.NodeFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Underline);

			if ( all )
			{
				node.NodeFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Regular);
				node.Checked = true ;
			}

			if ( none )
			{
				node.NodeFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Regular);
				node.Checked = false ;
			}
		}

		/// <summary>
		/// Enables check-all and check-none only when checkboxes are shown, rechecked each time the
		/// tree gains focus.
		/// </summary>
		private void TreeViewWithDataBinding_Enter(object sender, System.EventArgs e)
		{
			menuItem2.Enabled = this.CheckBoxes;
			menuItem3.Enabled = this.CheckBoxes;
		}
	
		[Category("Behavior"), Browsable(true), DefaultValue(true)]
		public bool CanExpand
		{
			get
			{
				return canExpand;
			}
			// Disabling also collapses the tree and hides the plus/minus signs, while beforeExpand
			// cancels any expansion.
			set
			{
				if(!value)
				{
					this.CollapseAll();
					this.ShowPlusMinus = false;
				}
				else
				{
					this.ShowPlusMinus = true;
				}
				canExpand = value;
			}
		}
	}
	/// <summary>
	/// EventArgs Classes for AfterDelete,AfterAdd, BeforeDelete, and AfterDrag.
	/// </summary>
	public class NodeEventArgs : EventArgs
	{
		public TreeNodeWithID Node;
		public NodeEventArgs()
		{
		}
	}

	public class AfterAddNewNodeArgs : EventArgs
	{
		public TreeNodeWithID Node;
	}

	public class AfterNodeMoveToRootArgs : EventArgs
	{
		public TreeNodeWithID Node;
	}

	public class BeforeNodeDropOverEventArgs : EventArgs
	{
		public bool Cancel;
		public TreeNodeWithID SourceNode;
		public TreeNodeWithID TargetNode;
	}
}
