using System.Windows.Forms;

namespace QuadaNo.TreeViews
{
	/// <summary>
	/// یک درختواره Drag & Drop با قابلیت پردازش داده ای
	/// </summary>
	public class EDDTreeViewWithDataBinding : QuadaNo.TreeViews.DDTreeViewWithDataBinding
	{
		public EDDTreeViewWithDataBinding()
		{
			AfterDeleteNode +=new AfterDeleteNodeEventHandler(this_AfterDeleteNode);
			AfterLabelEdit +=new NodeLabelEditEventHandler(this_AfterEdit);
			AfterNodeDroped +=new AfterNodeDropedEventHandler(this_AfterNodeDroped);
			BeforeNodeDropOver +=new BeforeNodeDropOverEventHandler(this_BeforeNodeDropOver);
			BeforeNodeMoveToRoot +=new BeforeNodeMoveToRootHandler(this_BeforeNodeMoveToRoot);
			AfterNodeMoveToRoot +=new AfterNodeMoveToRootHandler(this_AfterNodeMoveToRoot);
			AfterAddNewNode +=new AfterAddNewNodeHandler(this_AfterAddNewNode);
		}

		/// <summary>
		/// Gives every new node a fresh row in its table and links it to its parent row.
		/// </summary>
		private void this_AfterAddNewNode(object sender, AfterAddNewNodeArgs e)
		{
			System.Data.DataTable dataTable = 
				e.Node.DDTreeView.dataSet.Tables[e.Node.TableName];
			e.Node.DataRow = dataTable.NewRow();
			dataTable.Rows.Add(e.Node.DataRow );
			e.Node.SetParent();
		}

		private void this_AfterNodeMoveToRoot(object sender, AfterNodeMoveToRootArgs e)
		{
			e.Node.SetParent();
		}

		private void this_BeforeNodeMoveToRoot(object sender, BeforeNodeMoveToRootArgs e)
		{
			//اگر منفک سازی لازم باشد
			if (e.Node.CanMoveToRoot() == false)
			{
				e.Cancel = true;
			}

		}

		private void this_BeforeNodeDropOver(object sender, BeforeNodeDropOverEventArgs e)
		{

			// The drop is allowed when the target is the source's parent.
			if (e.SourceNode.IsMyParent(e.TargetNode))
			{
				//نود جاری تبدیل به نود قبلی میگردد که تغییری ایجاد
				//نمیگردد
				e.Cancel = false;
				return;
			}

			if (e.SourceNode.IsFriendWith(e.TargetNode) == true &&
				e.SourceNode.InLoopRelation == true)
			{
				//نود جاری و نود قبلی همسایه های یکدیگر هستند
				//بین آنها ارتباط حلقوی تعریف شده
				//و این تغییر به عنوان عدم دارد ایجاد 
				//ارتباط تعریف شده
				e.Cancel = false;
				return;
			}

			if (e.TargetNode.IsMyParent(e.SourceNode) == true &&
				e.SourceNode.InLoopRelation == true)
			{
				//منفک سازی
				e.Cancel = false;
				return;
			}

			// Any drop not matched by a case above is refused.
			e.Cancel = true;
		}

		/// <summary>
		/// هماهنگ سازی با دیتاست
		/// هرگاه یک نود جابجا گردد
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void this_AfterNodeDroped(object sender, NodeEventArgs e)
		{
			e.Node.SetParent();
		}

		/// <summary>
		/// هماهنگ سازی با دیتاست
		/// هرگاه مقدار یک نود ویرایش گردد
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void this_AfterEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Works on the edited node, e.Node, whether or not it is the selected node.
			TreeNodeWithID treeNode = (TreeNodeWithID) e.Node;
			// A null label means the edit was canceled, so the row keeps its value.
			if(e.Label != null)
			{
				treeNode.Text = e.Label;
				treeNode.RefreshDataRow();
			}
		}

		/// <summary>
		/// هماهنگ سازی با دیتاست هرگاه نودها حذف گردند
		/// </summary>
		private void this_AfterDeleteNode(object sender, NodeEventArgs e)
		{
			// Only marks the row deleted in the DataSet; writing it to the store is left to the
			// DataSet's owner.
			e.Node.DataRow.Delete();

		}

		/// <summary>
		/// Levels deeper than the last table map to the last table. Example: 3 tables and level 5
		/// give 2.
		/// </summary>
		private int NodeTableLevel(TreeNodeWithID treeNode)
		{
			if (treeNode.Level > TableNames.Count - 1)
			{
				return (TableNames.Count - 1) ;
			}
			else
			{
				return treeNode.Level;
			}
		}
	}
}
