/*
 * Ties a tree node to a DataRow inside a DDTreeViewWithDataBinding, whose TableNames, ColNames and
 * Relations lists are indexed by the node's depth. Depth comes from walking up the parent chain.
 * RealLevel caps it at the last table index, so deeper nodes reuse the last table, and a "*" entry
 * in Relations marks that looping level. The level tests decide which nodes can be parents or
 * siblings. SetParent writes foreign-key columns of the row from the parent's row and clears other
 * key columns to DBNull.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;

namespace QuadaNo.TreeViews
{
	/// <summary>
	/// Summary description for TreeNodeWithID.
	/// </summary>
	public class TreeNodeWithID : TreeNode
	{
		/// <summary>
		/// Null when the node has no backing row. IsNodeNew reports such a node as not new.
		/// </summary>
		private DataRow dataRow ;
		#region :: Properties ::
		//--------------------
		public bool InLoopRelation
		{
			get 
			{
				// RealLevel must be a valid index into Relations. For example, with Relations
				// ["R0","*"], a node at RealLevel 0 is in the loop because the next entry is "*".
				if (DDTreeView.Relations[RealLevel].ToString() == "*" || (RealLevel+1 < DDTreeView.Relations.Count && DDTreeView.Relations[RealLevel+1].ToString() == "*"))
				{
					return true ;
				}
				else
				{
					return false ;
				}
			}
		}
		//--------------------
		public DataRow DataRow
		{
			get {return dataRow ;}
			set {dataRow = value ;}
		}
		//--------------------
		public void Refresh()
		{
			// Copies the value in column ColNames[RealLevel] into Text. RefreshDataRow does the
			// reverse.
			this.Text = dataRow[DDTreeView.ColNames[RealLevel ].ToString ()].ToString() ;
		}
		//--------------------
		public bool IsMyParent(TreeNodeWithID treeNode)
		{
			// For example, a looping node at RealLevel 3 accepts a node at RealLevel 1 or 2 as its
			// parent.
			if (RealLevel==(treeNode.RealLevel)+1)
			{
				return true ;
			}
			if (RealLevel==(treeNode.RealLevel)+2 && InLoopRelation == true )
			{
				return true ;
			}
			return false ;
		}
		//--------------------
		public bool IsFriendWith(TreeNodeWithID treeNode)
		{
			if (RealLevel==treeNode.RealLevel  )
			{
				return true ;
			}
			// In a loop, a node one level above also counts as a sibling.
			if (InLoopRelation && RealLevel==treeNode.RealLevel +1 )
			{
				return true ;
			}
			return false ;
		}
		//--------------------
		public void SetParent()
		{
			// The parent must be a TreeNodeWithID. With no parent, the child column of
			// Relations[0] is cleared. Otherwise the child column of Relations[RealLevel-1] gets
			// the parent's key, and in a loop one other key column is cleared.
			DDTreeViewWithDataBinding DDT = this.DDTreeView;
			int TmpRL = this.RealLevel ;
			TreeNodeWithID p =(TreeNodeWithID ) this.Parent ;  
			if (this.InLoopRelation==false && this.RealLevel==0 )
			{
				return ;
			}
			if (p == null )
			{
				DataRow[DDT.dataSet.Relations[DDT.Relations[0].ToString()].ChildColumns[0].ToString()] =   System.DBNull.Value;
			}
			else
			{
				DataRelation DR = DDT.dataSet.Relations[DDT.Relations[TmpRL-1].ToString()];
				dataRow[DR.ChildColumns[0].ToString()] = p.dataRow[DR.ParentColumns[0].ToString()] ;
				if (InLoopRelation )
				{
					if (((TreeNodeWithID)Parent).InLoopRelation)
					{
						if (TmpRL-2 >=0)
						{
							DataRow[DDT.dataSet.Relations[DDT.Relations[TmpRL-2].ToString()].ChildColumns[0].ToString()] =   System.DBNull.Value;
						}
					}
					else
					{
						DataRow[DDT.dataSet.Relations[DDT.Relations[TmpRL].ToString()].ChildColumns[0].ToString()] =   System.DBNull.Value;
					}
				}

			}
			
		}
		//--------------------
		public void RefreshDataRow()
		{
			this.dataRow[this.DDTreeView.ColNames[this.RealLevel ].ToString ()] = this.Text;
		}
		//--------------------
		public DDTreeViewWithDataBinding DDTreeView
		{
			// Null while the node is detached. A TreeView of another type makes the cast throw.
			get { return (DDTreeViewWithDataBinding ) this.TreeView;}
		}
		//--------------------
		[CategoryAttribute("PositionInTreeView"),
		Description("-1:This node doesn't have any treeview")]
		public int Level
		{
			get { return this.getThisPosLevel();}
		}
		//--------------------
		public int RealLevel
		{
			get { 
				// For example, with three tables a node at depth 5 gets RealLevel 2. A detached
				// node gets -1.
				int TmpLevel = this.Level ;
				if (TmpLevel == -1)
				{
					return -1 ;
				}
				int TmpTable = this.DDTreeView.TableNames.Count;
				if (TmpLevel > TmpTable-1 )
				{
					return TmpTable-1;
				}
				else
				{
					return TmpLevel ;
				}
			}
		}
		//--------------------
		public string TableName
		{
			get 
			{
				// Uses the same clamp as RealLevel, and returns null when the node is detached.
				int TmpLevel = this.Level;
				if (TmpLevel == -1)
				{
					return null;
				}
				ArrayList TmpColl = this.DDTreeView.TableNames;
				if (TmpLevel> TmpColl.Count-1)
				{
					return TmpColl[TmpColl.Count-1].ToString();
				}
				else
				{
					return TmpColl[TmpLevel].ToString(); 
				}
			}
		}
		//--------------------
		#endregion
		//--------------------
		private int getThisPosLevel()
		{
			if (this.TreeView == null)
			{
				return -1;
			}
			else
			{
				return getPosLevel(this) ;
			}
		}
		//--------------------
		private int getPosLevel(TreeNode TN)
		{
			// A root node is 0, and each parent adds 1.
			if (TN.Parent == null)
			{
				return 0; 
			}
			else
			{
				return ( 1+ getPosLevel(TN.Parent) );
			}
		}
		//--------------------
		public bool CanMoveToRoot()
		{
			// True only when the node's table is the first table.
			if (this.TableName == this.DDTreeView.TableNames[0].ToString()   )
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}
		//--------------------
		public bool IsNodeNew(bool DisplayMessage)
		{
			if (this.dataRow == null)//خال هایی که به درخت اصافه می شوند
			{//عنای نودهایی که در درخت موجودند رغم خالی بودنشان(ماننده سطوح ثایر درخت)
				return false;
			}
			else
			{
				// Added means the row has not had its changes accepted yet, so the node is treated
				// as unsaved.
				if (this.DataRow.RowState == DataRowState.Added   )
				{
					if (DisplayMessage ==  true  )
					{
						System.Windows.Forms.MessageBox.Show(".ابتدا تغییرات را ذخیره نمایید") ;
					}
					return true ;
				}
				else
				{
					return false;
				}
			}
		}
		//--------------------
	}
	//--------------------
	public class BeforeDeleteNodeArgs:EventArgs
	{
		/// <summary>
		/// Public fields the receiver can read and set.
		/// </summary>
		public bool Cancel ;
		public TreeNodeWithID Node ;
		public BeforeDeleteNodeArgs()
		{

		}
	}
}
