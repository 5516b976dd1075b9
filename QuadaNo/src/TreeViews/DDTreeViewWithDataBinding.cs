using System.Windows.Forms;
using System.Data;

namespace QuadaNo.TreeViews
{
	/// <summary>
	/// یک درختواره Drag & Drop با قابلیت پردازش داده ای
	/// </summary>
	public class DDTreeViewWithDataBinding :  QuadaNo.TreeViews.DragDropTreeView
	{
		#region designer
		#region variables

		/// <summary>
		/// لیست نام جداول
		/// </summary>
		public System.Collections.ArrayList TableNames = new System.Collections.ArrayList();

		/// <summary>
		/// نام فیلدهایی که در هر سطح نمایش داده خواهند شد
		/// </summary>
		public System.Collections.ArrayList ColNames = new System.Collections.ArrayList();

		/// <summary>
		/// لیست ارتباط جداول با هم
		/// </summary>
		public System.Collections.ArrayList Relations = new System.Collections.ArrayList();

		/// <summary>
		/// لیست نام فیلدهای کلید
		/// </summary>
		public System.Collections.ArrayList IDColNames = new System.Collections.ArrayList();

		/// <summary>
		/// آیکون های مربوط به هر سطح درختواره
		/// </summary>
		private bool displayIcon;

		private DataSet thisDataSet;
		#endregion

		#region methods
		public DDTreeViewWithDataBinding()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{

		}
		#endregion

		/// <summary>
		/// تولید نود های موردنظر جهت نمایش در درختواره
		/// </summary>
		/// <param name="Level">شماره سطح</param>
		/// <param name="Row">اطلاعات موجود در سطر جاری</param>
		/// <param name="Node">نود جاری</param>
		private void CreateChiledNodes(int Level ,DataRow Row, TreeNodeWithID Node)
		{
			//در صورت رسیدن به سطح آخر در حال حاظر واچه قابل عکس العمل نیست
			if (Level >= TableNames.Count-1)
			{
				//الا اینکه نوع ارتباط نود آخر *
				//باشد
				if (Relations[Relations.Count - 1].ToString() == "*")
				{
					Level = Relations.Count - 2;
				}
					//در غیر این صورت از متد خارج میشود
				else
				{
					return;
				}
			}

			TreeNodeWithID newNode;
			// Relations[Level] names the DataSet relation that links this row to its children.
			foreach (DataRow _Row in Row.GetChildRows((string) Relations[Level]))
			{
				newNode = new TreeNodeWithID();
				newNode.DataRow = _Row;
				Node.Nodes.Add(newNode );
		
				newNode.Refresh();

				CreateChiledNodes(Level + 1, _Row ,newNode);
				if (displayIcon)
				{
					// Each level uses two images: normal at Level*2 + 2, selected at Level*2 + 3.
					// Child level 1 gives 4 and 5.
					newNode.ImageIndex = Level*2 + 2;
					newNode.SelectedImageIndex  = Level*2 + 3;
				}
			}


		}

		/// <summary>
		/// تولید نود های سطح شماره
		/// </summary>
		/// <param name="StartLevel">شماره سطح موردنظر</param>
		public void CreateNodes(int StartLevel)
		{
			DataRow[] Rows;
			// When the next relation is "*", only rows whose child column of that relation is null
			// are taken, so only the top rows of a self-linked table appear as roots.
			if (StartLevel + 1 < Relations.Count && Relations[StartLevel + 1].ToString() == "*")
			{
				Rows = thisDataSet.Tables[(string) TableNames[StartLevel]].Select( 
					thisDataSet.Relations[Relations[StartLevel].ToString()].ChildColumns[0 ].ToString()
					+ " Is Null ");
			}
				// در غیر اینصورت *نباید مضاعف باشد و یا باید آخر باشد
			else
			{
				Rows = thisDataSet.Tables[(string) TableNames[StartLevel]].Select();
			}

			TreeNodeWithID newNode;

			foreach (DataRow Row in Rows )
			{
				newNode = new TreeNodeWithID();
				newNode.DataRow = Row;
				Nodes.Add(newNode );
		
				newNode.Refresh();

				if (displayIcon)
				{
					newNode.ImageIndex = StartLevel*2;
					newNode.SelectedImageIndex  = StartLevel*2 + 1;
						
				}
				CreateChiledNodes(StartLevel, Row ,newNode);
			}
		}

		/// <summary>
		/// Adds one level; the four lists share an index, so levels must be added in order from the
		/// root.
		/// </summary>
		public void AddLevel(string TableName,string ColName,string Relation,string IDColName)
		{
			TableNames.Add(TableName);
			Relations.Add(Relation);
			ColNames.Add(ColName);
			IDColNames.Add(IDColName);
		}
		#endregion

		#region Properties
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


		[System.ComponentModel.Category("Data")]
		public System.Data.DataSet dataSet 
		{
			get
			{
				return thisDataSet;
			}
			set
			{
				thisDataSet = value;
			}
		}
		#endregion

	}
}
