using System;
using System.Drawing;
using System.Windows.Forms;
using Tortevio;

namespace QuadaNo.MasterDetailControls
{
	/// <summary>
	/// Master grid with a search box on one side and a tab control for the detail grids on the other.
	/// </summary>
	public class MasterDetailGrid : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.GroupBox GBoxTitle;
		protected System.Windows.Forms.GroupBox groupBox2;
		protected System.Windows.Forms.GroupBox groupBox3;
		protected System.Windows.Forms.GroupBox groupBox4;
		public System.Windows.Forms.ComboBox SearchComboBox;
		public EasyDataGrid grdMaster;
		protected System.Windows.Forms.TabControl tabControl1;
		protected System.Windows.Forms.TabPage tabPage1;
		protected System.Windows.Forms.TabPage tabPage2;

		/// <summary>
		/// Key values that the detail column handlers report as 0 (before), 1 and 2 (next).
		/// </summary>
		public int beforeKeyValue = (int)Keys.Up;
		public int nextKeyValue = (int)Keys.Down;
		public int nextKey2Value = (int)Keys.Enter;

		public MasterDetailGrid()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.GBoxTitle = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.SearchComboBox = new System.Windows.Forms.ComboBox();
			this.grdMaster = new Tortevio.EasyDataGrid();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
			this.SuspendLayout();
			this.groupBox3.Location = new System.Drawing.Point(8, 15);
			this.groupBox3.Size = new System.Drawing.Size(406, 477);
			this.groupBox3.Controls.Add(this.grdMaster);
			this.groupBox3.Controls.Add(this.SearchComboBox);
			this.SearchComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.grdMaster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMaster.CaptionVisible = false;
			this.groupBox2.Location = new System.Drawing.Point(417, 15);
			this.groupBox2.Size = new System.Drawing.Size(410, 477);
			this.groupBox2.Controls.Add(this.tabControl1);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabPage2.Text = "محتوا";
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox4.Height = 40;
			this.GBoxTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.GBoxTitle.Height = 15;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.GBoxTitle);
			this.Name = "MasterDetailGrid";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Size = new System.Drawing.Size(840, 540);
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Commits the grid's pending edit to its data source and binds it again, which puts the
		/// grid back on its first row.
		/// </summary>
		protected void RefreshGridState(DataGrid grid)
		{
			// Nothing is bound yet, so there is no edit to commit and nothing to rebind.
			if (grid.DataSource == null)
				return;
			// The pending edit is committed before rebinding, so the row being edited is not
			// dropped.
			BindingContext[grid.DataSource, grid.DataMember].EndCurrentEdit();
			grid.SetDataBinding(grid.DataSource, grid.DataMember);
		}

		public virtual void RefreshGridState()
		{
			RefreshGridState(grdMaster);
		}

		protected virtual void save()
		{
			// RefreshGridState is virtual, so a derived class decides which grids are committed
			// here.
			RefreshGridState();
		}
	}
}
