/*
 * Adds a detail grid to the inherited master grid control; the detail grid fills a group box on
 * tabPage2 and starts with two formatted text columns in a single table style. Callers bind it
 * through grdDetailCreate or the forwarding properties, and can then append plain text or combo
 * columns. Key releases in the first column's text box are raised as grdDetailCol1KeyPress with a
 * code of 0, 1, 2 or -1. Key presses in combo boxes hosted by the grid are raised as
 * DetailComboKeyPress. RefreshGridState refreshes the detail grid before the inherited state and
 * then puts back the detail row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Tortevio;
using Tortevio.ColumnStyles;

namespace QuadaNo.MasterDetailControls
{
	public class MasterDetail2Grid : QuadaNo.MasterDetailControls.MasterDetailGrid
	{
		private System.Windows.Forms.GroupBox groupBox1;
		public EasyDataGrid grdDetail;
		private EasyTableStyle grdDetailTableStyle1;
		private Tortevio.ColumnStyles.FormattedTextBoxColumn grdDetailCol1;
		private Tortevio.ColumnStyles.FormattedTextBoxColumn grdDetailCol2;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Backing delegate for the event below, which uses explicit add and remove accessors to
		/// combine and remove handlers.
		/// </summary>
		private grdMasterCol1KeyPressEventHandeler grdDetailCol1KeyPressEvent;
		public event grdMasterCol1KeyPressEventHandeler grdDetailCol1KeyPress
		{
			add	{grdDetailCol1KeyPressEvent+=value;}
			remove {grdDetailCol1KeyPressEvent-=value;}
		}

		private KeyPressEventHandler DetailComboKeyPressEvent;
		public event KeyPressEventHandler DetailComboKeyPress
		{
			add	{DetailComboKeyPressEvent+=value;}
			remove {DetailComboKeyPressEvent-=value;}
		}

		public MasterDetail2Grid()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Hooked to KeyUp rather than KeyPress, so handlers get KeyEventArgs with a KeyValue
			// and fire when the key is released.
			grdDetailCol1.TextBox.KeyUp+=new KeyEventHandler(IngrdDetailCol1KeyPress);
			grdDetail.ControlAdded+=new ControlEventHandler(grdDetailControlAdded);
		}

		// A combo column puts its combo box on the grid, so the key press handler is attached
		// when the box is added there.
		private void grdDetailControlAdded(object sender, ControlEventArgs e)
		{
			if (e.Control is ComboBox)
				e.Control.KeyPress+=new KeyPressEventHandler(DetailComboPress);
		}

		private void DetailComboPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			OnDetailComboKeyPress( e );
		}
	
		protected virtual void OnDetailComboKeyPress( System.Windows.Forms.KeyPressEventArgs e)
		{
			// With no subscribers the combo key press is dropped.
			if(this.DetailComboKeyPressEvent!=null)
				this.DetailComboKeyPressEvent(this, e);
		}

		/// <summary>
		/// The new combo column goes after every existing column. DropDownList limits the cell to
		/// values from DataSource, and "-" matches the null text of the two designer columns.
		/// </summary>
		public void AddDetailCombo(string MappingName, string HeaderText, object DataSource, string DisplayMember, string ValueMember, int Width)
		{
			ComboBoxColumn comboCol = new ComboBoxColumn();
			comboCol.MappingName = MappingName;
			comboCol.HeaderText = HeaderText;
			comboCol.DataSource = DataSource;
			comboCol.DisplayMember = DisplayMember;
			comboCol.ValueMember = ValueMember;
			comboCol.Width = Width;
			comboCol.UsingTableStyleColors = true;
			comboCol.AlwaysVisible = false;
			comboCol.NullText = "-";
			comboCol.DropDownStyle = ComboBoxStyle.DropDownList;
			grdDetailTableStyle1.GridColumnStyles.Add(comboCol);
		}

		/// <summary>
		/// Removes the designer's second column from the table style, leaving the first column plus
		/// any columns appended later.
		/// </summary>
		private void RemoveGrdDetailCol2()
		{
			grdDetailTableStyle1.GridColumnStyles.Remove(grdDetailCol2);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grdDetail = new Tortevio.EasyDataGrid();
			this.grdDetailTableStyle1 = new Tortevio.EasyTableStyle();
			this.grdDetailCol1 = new Tortevio.ColumnStyles.FormattedTextBoxColumn();
			this.grdDetailCol2 = new Tortevio.ColumnStyles.FormattedTextBoxColumn();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.GBoxTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// SearchComboBox
			// 
			this.SearchComboBox.Text = "";
			// 
			// grdMaster
			// 
			this.grdMaster.AccessibleName = "DataGrid";
			this.grdMaster.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			// 
			// tabControl1
			// 
			this.tabControl1.ItemSize = new System.Drawing.Size(20, 21);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Size = new System.Drawing.Size(385, 424);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Size = new System.Drawing.Size(385, 424);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.grdDetail);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(385, 424);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// grdDetail
			// 
			this.grdDetail.AllowNavigation = false;
			this.grdDetail.AlternatingBackColor = System.Drawing.Color.Gainsboro;
			this.grdDetail.BackColor = System.Drawing.Color.Silver;
			this.grdDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDetail.CaptionBackColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail.CaptionFont = new System.Drawing.Font("Tahoma", 9F);
			this.grdDetail.CaptionForeColor = System.Drawing.Color.White;
			this.grdDetail.CaptionText = "محتوا";
			this.grdDetail.DataMember = "";
			this.grdDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdDetail.FlatMode = true;
			this.grdDetail.ForeColor = System.Drawing.Color.Black;
			this.grdDetail.GridLineColor = System.Drawing.Color.White;
			this.grdDetail.HeaderBackColor = System.Drawing.Color.DarkGray;
			this.grdDetail.HeaderForeColor = System.Drawing.Color.Black;
			this.grdDetail.LinkColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail.Location = new System.Drawing.Point(3, 17);
			this.grdDetail.Name = "grdDetail";
			this.grdDetail.ParentRowsBackColor = System.Drawing.Color.Black;
			this.grdDetail.ParentRowsForeColor = System.Drawing.Color.White;
			this.grdDetail.SelectionBackColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail.SelectionForeColor = System.Drawing.Color.White;
			this.grdDetail.Size = new System.Drawing.Size(379, 404);
			this.grdDetail.TabIndex = 1;
			this.grdDetail.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.grdDetailTableStyle1});
			// 
			// grdDetailTableStyle1
			// 
			this.grdDetailTableStyle1.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
			this.grdDetailTableStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetailTableStyle1.DataGrid = this.grdDetail;
			this.grdDetailTableStyle1.ForeColor = System.Drawing.Color.Black;
			this.grdDetailTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.grdDetailCol1,
																													this.grdDetailCol2});
			this.grdDetailTableStyle1.GridLineColor = System.Drawing.Color.White;
			this.grdDetailTableStyle1.HeaderBackColor = System.Drawing.Color.Gainsboro;
			this.grdDetailTableStyle1.HeaderForeColor = System.Drawing.Color.Black;
			this.grdDetailTableStyle1.LinkColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetailTableStyle1.SelectionBackColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetailTableStyle1.SelectionForeColor = System.Drawing.Color.White;
			// 
			// grdDetailCol1
			// 
			this.grdDetailCol1.ActiveBackColor = System.Drawing.SystemColors.Window;
			this.grdDetailCol1.ActiveForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetailCol1.BackColor = System.Drawing.SystemColors.Window;
			this.grdDetailCol1.ContextMenu = null;
			this.grdDetailCol1.EditFormat = "##;(##)";
			this.grdDetailCol1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetailCol1.Format = "##;(##)";
			this.grdDetailCol1.FormatInfo = null;
			this.grdDetailCol1.NullText = "-";
			this.grdDetailCol1.UsingTableStyleColors = true;
			this.grdDetailCol1.Width = 75;
			// 
			// grdDetailCol2
			// 
			this.grdDetailCol2.ActiveBackColor = System.Drawing.SystemColors.Window;
			this.grdDetailCol2.ActiveForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetailCol2.BackColor = System.Drawing.SystemColors.Window;
			this.grdDetailCol2.ContextMenu = null;
			this.grdDetailCol2.EditFormat = "##;(##)";
			this.grdDetailCol2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetailCol2.Format = "##;(##)";
			this.grdDetailCol2.FormatInfo = null;
			this.grdDetailCol2.NullText = "-";
			this.grdDetailCol2.UsingTableStyleColors = true;
			this.grdDetailCol2.Width = 75;
			// 
			// MasterDetail2Grid
			// 
			this.Name = "MasterDetail2Grid";
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.GBoxTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// These properties read and write straight through to the grid, its table style or a
		/// column, with no state of their own.
		/// </summary>
		public string grdDetailText
		{	
			get
			{
				return (grdDetail.CaptionText);
			}
			set
			{
				grdDetail.CaptionText=value;
			}
		}

		public string grdDetailDataMember
		{	
			get
			{
				return (grdDetail.DataMember);
			}
			set
			{
				grdDetail.DataMember=value;
			}
		}

		public string grdDetailTableStyle1MappingName
		{	
			get
			{
				return (grdDetailTableStyle1.MappingName);
			}
			set
			{
				grdDetailTableStyle1.MappingName=value;
			}
		}
		public string grdDetailCol1Text
		{	
			get
			{
				return (grdDetailCol1.HeaderText);
			}
			set
			{
				grdDetailCol1.HeaderText=value;
			}
		}
		public string grdDetailCol2Text
		{	
			get
			{
				return (grdDetailCol2.HeaderText);
			}
			set
			{
				grdDetailCol2.HeaderText=value;
			}
		}
		public string grdDetailCol1MappingName
		{	
			get
			{
				return (grdDetailCol1.MappingName);
			}
			set
			{
				grdDetailCol1.MappingName=value;
			}
		}
		public string grdDetailCol2MappingName
		{	
			get
			{
				return (grdDetailCol2.MappingName);
			}
			set
			{
				grdDetailCol2.MappingName=value;
			}
		}
		public object grdDetailDataSource
		{
			get
			{
				return grdDetail.DataSource;
			}
			set
			{
				grdDetail.DataSource=value;
			}
		}

		public int grdDetailCol1Width
		{
			get
			{
				return grdDetailCol1.Width;
			}
			set
			{
				grdDetailCol1.Width=value;
			}
		}

		public int grdDetailCol2Width
		{
			get
			{
				return grdDetailCol2.Width;
			}
			set
			{
				grdDetailCol2.Width=value;
			}
		}
		/// <summary>
		/// The detail tab is selected first so the grid is visible. The column 1 text box receives
		/// focus last, so focus ends in the first column.
		/// </summary>
		public void grdDetailFocus()
		{
			tabControl1.SelectedTab=tabPage2;
			(grdDetail).Focus();
			(grdDetailCol2).TextBox.Focus();
			(grdDetailCol1).TextBox.Focus();
		}

		/// <summary>
		/// Binding comes first, then column and table-style mapping names. For example, binding to
		/// ds with member "Orders" styles the columns only if the table style mapping name is also
		/// "Orders".
		/// </summary>
		public void grdDetailCreate(object IngrdDetailDataSource,string IngrdDetailDataMember,string IngrdDetailTableStyle1MappingName,
			string IngrdDetailCol1MappingName,string IngrdDetailCol1Text,int IngrdDetailCol1Width,
			string IngrdDetailCol2MappingName,string IngrdDetailCol2Text,int IngrdDetailCol2Width)
		{
			grdDetail.SetDataBinding(IngrdDetailDataSource , IngrdDetailDataMember);
			grdDetailCol1MappingName=IngrdDetailCol1MappingName;
			grdDetailCol2MappingName=IngrdDetailCol2MappingName;
			grdDetailCol1Text=IngrdDetailCol1Text;
			grdDetailCol2Text=IngrdDetailCol2Text;
			grdDetailTableStyle1MappingName = IngrdDetailTableStyle1MappingName;

			grdDetailCol1Width = IngrdDetailCol1Width;
			grdDetailCol2Width = IngrdDetailCol2Width;

		}

		protected virtual void OngrdDetailCol1KeyPress(KeyEventArgs e)
		{
			{
				if (this.grdDetailCol1KeyPressEvent!=null)
				{
					// Keys are tested in order: beforeKeyValue gives 0, nextKeyValue gives 1,
					// nextKey2Value gives 2, and anything else gives -1. If two of these values
					// are equal, the earlier test wins.
					if (e.KeyValue == this.beforeKeyValue)
						grdDetailCol1KeyPressEvent(this, e, 0);
					else
						if (e.KeyValue == this.nextKeyValue)
						grdDetailCol1KeyPressEvent(this, e, 1);
					else
						if ( e.KeyValue == this.nextKey2Value)
						grdDetailCol1KeyPressEvent(this, e, 2);
					else
						grdDetailCol1KeyPressEvent(this, e, -1);
				}
			}
		}

		private void IngrdDetailCol1KeyPress(object sender, KeyEventArgs e)
		{
			OngrdDetailCol1KeyPress( e );
		}

		public override void RefreshGridState()
		{
			// The detail row is saved because the inherited refresh can move it. It is restored
			// only when greater than 0, so row 0 and -1 are left alone.
			int lastIndex = grdDetail.CurrentRowIndex;
			DataGridCell dg=grdMaster.CurrentCell;
			// The detail refresh is skipped only when both the master cell and the detail cell are
			// on row 0.
			if (dg.RowNumber!=0 || grdDetail.CurrentCell.RowNumber!=0)
			{
					RefreshGridState(grdDetail);
			}
			base.RefreshGridState ();
			if (lastIndex > 0)
				grdDetail.CurrentRowIndex = lastIndex;
		}
		/// <summary>
		/// Appends an unformatted standard text column at the end of the detail table style.
		/// </summary>
		public void AddColToGrdDetail(string MappingName ,int Width , string HeaderText)
		{
			DataGridTextBoxColumn piCol = new System.Windows.Forms.DataGridTextBoxColumn();
			piCol.HeaderText = HeaderText;
			piCol.FormatInfo = null;
			piCol.MappingName = MappingName;
			piCol.Width = Width;
			grdDetailTableStyle1.GridColumnStyles.Add(piCol);

		}

		protected override void save()
		{
			base.save();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
		}

		/// <summary>
		/// Any exception from refreshing the detail grid is discarded, so leaving the grid does not
		/// raise.
		/// </summary>
		private void grdDetail_Leave(object sender, EventArgs e)
		{
			try
			{
			    RefreshGridState(grdDetail);
			}
			catch
			{
			}
		}


		
	}
}
