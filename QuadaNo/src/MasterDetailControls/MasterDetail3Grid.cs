/*
 * Adds a third grid, grdDetail2, to the inherited master-detail control, on its own tab page
 * (tabPage4) with two formatted text columns. The public properties and grdDetail2Create only pass
 * values through to that grid, its table style and its columns. Key releases in the first column's
 * text box are turned into a code of 0, 1, 2 or -1 by comparing against the base class's key
 * values and raised as grdDetail2Col1KeyPress. Combo boxes the grid adds raise
 * DetailCombo2KeyPress. RefreshGridState and the leave handlers extend the base refresh to
 * grdDetail2 and put its current row back afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortevio;
using Tortevio.ColumnStyles;
using System.Data;

namespace QuadaNo.MasterDetailControls
{
	/// <summary>
	/// Summary description for MasterDetail.
	/// </summary>
	public class MasterDetail3Grid : QuadaNo.MasterDetailControls.MasterDetail2Grid
	{
		public Tortevio.EasyDataGrid grdDetail2;
		public Tortevio.EasyTableStyle grdDetail2TableStyle1;
		public Tortevio.ColumnStyles.FormattedTextBoxColumn grdDetail2Col1;
		public Tortevio.ColumnStyles.FormattedTextBoxColumn grdDetail2Col2;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox55;
		private System.Windows.Forms.TabPage tabPage4;

		//  To allow custumer to handle the keypress in grdDetailCol1 we use
		//  a custumer event handeler called grdMasterCol1KeyPressEventHandeler
		public event grdMasterCol1KeyPressEventHandeler grdDetail2Col1KeyPress;


		/// <summary>
		/// Backs Page4_Visible and starts true because InitializeComponent adds tabPage4 to
		/// tabControl1.
		/// </summary>
		private bool Page3Visible=true;
		public MasterDetail3Grid():base()
		{
			InitializeComponent();
			((DataGridTextBoxColumn)(this.grdDetail2Col1)).TextBox.KeyUp +=new KeyEventHandler(IngrdDetail2Col1KeyPress);
			grdDetail2.ControlAdded +=new ControlEventHandler(grdDetail2ControlAdded);
		}

		// A combo column puts its combo box on the grid, so the key press handler is attached
		// when the box is added there.
		private void grdDetail2ControlAdded(object sender, ControlEventArgs e)
		{
			if (e.Control is ComboBox)
				e.Control.KeyPress +=new KeyPressEventHandler(DetailCombo2Press);
		}

		/// <summary>
		/// Raised for every key press in any ComboBox placed on grdDetail2, which includes the
		/// columns made by AddDetailCombo2.
		/// </summary>
		public event KeyPressEventHandler DetailCombo2KeyPress;
		private void DetailCombo2Press(object sender, KeyPressEventArgs e)
		{
			OnDetailCombo2KeyPress(e);
		}
		/// <summary>
		/// Appends a drop-down-list combo column after the existing columns of
		/// grdDetail2TableStyle1. The user can only pick listed items, and a DBNull value shows as
		/// "-".
		/// </summary>
		public void AddDetailCombo2(string MappingName,string HeaderText,object DataSource,string DisplayMember,string ValueMember,int Width)
		{
			ComboBoxColumn dgtbcCombo=new ComboBoxColumn() ;
			dgtbcCombo.MappingName=MappingName;
			dgtbcCombo.HeaderText=HeaderText;
			dgtbcCombo.DataSource=DataSource;
			dgtbcCombo.DisplayMember=DisplayMember;
			dgtbcCombo.ValueMember=ValueMember;
			dgtbcCombo.Width=Width;
			dgtbcCombo.UsingTableStyleColors = true;
			dgtbcCombo.AlwaysVisible=false;
			dgtbcCombo.DropDownStyle=ComboBoxStyle.DropDownList;
			dgtbcCombo.NullText="-";
			grdDetail2TableStyle1.GridColumnStyles.Add(dgtbcCombo);
		}
		/// <summary>
		/// Detaches the designer's second column from the table style. The field itself remains, so
		/// the grdDetail2Col2 properties then change a column the grid no longer shows.
		/// </summary>
		private void RemoveGrdDetail2Col2()
		{
			grdDetail2TableStyle1.GridColumnStyles.Remove(grdDetail2Col2);
		}
		protected virtual void OnDetailCombo2KeyPress(KeyPressEventArgs e)
		{
			if (DetailCombo2KeyPress!=null)
			{
				DetailCombo2KeyPress(this, e);
			}

		}	
		/// <summary>
		/// Disposes the designer container only for an explicit dispose, then lets the base class
		/// release its own parts.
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
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox55 = new System.Windows.Forms.GroupBox();
			this.grdDetail2 = new Tortevio.EasyDataGrid();
			this.grdDetail2TableStyle1 = new Tortevio.EasyTableStyle();
			this.grdDetail2Col1 = new Tortevio.ColumnStyles.FormattedTextBoxColumn();
			this.grdDetail2Col2 = new Tortevio.ColumnStyles.FormattedTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.GBoxTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox55.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetail2)).BeginInit();
			this.SuspendLayout();
			// 
			// grdDetail
			// 
			this.grdDetail.AccessibleName = "DataGrid";
			this.grdDetail.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			this.grdDetail.Location = new System.Drawing.Point(3, 17);
			this.grdDetail.Size = new System.Drawing.Size(380, 404);
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(417, 15);
			this.groupBox2.Size = new System.Drawing.Size(422, 477);
			// 
			// groupBox3
			// 
			this.groupBox3.Size = new System.Drawing.Size(406, 477);
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
			// 
			// SearchComboBox
			// 
			this.SearchComboBox.Size = new System.Drawing.Size(411, 21);
			// 
			// grdMaster
			// 
			this.grdMaster.Size = new System.Drawing.Size(411, 419);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Size = new System.Drawing.Size(394, 453);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabControl1.Controls.SetChildIndex(this.tabPage4, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabPage1, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabPage2, 0);
			//
			// tabPage2
			// 
			this.tabPage2.Size = new System.Drawing.Size(386, 424);
			// 
			// tabPage1
			// 
			this.tabPage1.Size = new System.Drawing.Size(386, 424);
			//
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox55);
			this.tabPage4.Location = new System.Drawing.Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(386, 424);
			this.tabPage4.TabIndex = 2;
			this.tabPage4.Text = "محتوای دو";

			// 
			// groupBox55
			// 
			this.groupBox55.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox55.Controls.Add(this.grdDetail2);
			this.groupBox55.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox55.Location = new System.Drawing.Point(0, 0);
			this.groupBox55.Name = "groupBox55";
			this.groupBox55.Size = new System.Drawing.Size(386, 424);
			this.groupBox55.TabIndex = 0;
			this.groupBox55.TabStop = false;
			// 
			// grdDetail2
			// 
			this.grdDetail2.AllowNavigation = false;
			this.grdDetail2.AlternatingBackColor = System.Drawing.Color.Gainsboro;
			this.grdDetail2.BackColor = System.Drawing.Color.Silver;
			this.grdDetail2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDetail2.CaptionBackColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail2.CaptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.grdDetail2.CaptionForeColor = System.Drawing.Color.White;
			this.grdDetail2.CaptionText = "محتوای دو";
			this.grdDetail2.DataMember = "";
			this.grdDetail2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdDetail2.FlatMode = true;
			this.grdDetail2.ForeColor = System.Drawing.Color.Black;
			this.grdDetail2.GridLineColor = System.Drawing.Color.White;
			this.grdDetail2.HeaderBackColor = System.Drawing.Color.DarkGray;
			this.grdDetail2.HeaderForeColor = System.Drawing.Color.Black;
			this.grdDetail2.LinkColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail2.Location = new System.Drawing.Point(3, 17);
			this.grdDetail2.Name = "grdDetail2";
			this.grdDetail2.ParentRowsBackColor = System.Drawing.Color.Black;
			this.grdDetail2.ParentRowsForeColor = System.Drawing.Color.White;
			this.grdDetail2.SelectionBackColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail2.SelectionForeColor = System.Drawing.Color.White;
			this.grdDetail2.Size = new System.Drawing.Size(380, 404);
			this.grdDetail2.TabIndex = 0;
			this.grdDetail2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.grdDetail2TableStyle1});
			this.grdDetail2.Leave += new System.EventHandler(this.grdDetail2_Leave);
			// 
			// grdDetail2TableStyle1
			// 
			this.grdDetail2TableStyle1.AlternatingBackColor = System.Drawing.Color.WhiteSmoke;
			this.grdDetail2TableStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grdDetail2TableStyle1.DataGrid = grdDetail2;
			this.grdDetail2TableStyle1.ForeColor = System.Drawing.Color.Black;
			this.grdDetail2TableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.grdDetail2Col1,
																													this.grdDetail2Col2});
			this.grdDetail2TableStyle1.GridLineColor = System.Drawing.Color.White;
			this.grdDetail2TableStyle1.HeaderBackColor = System.Drawing.Color.Gainsboro;
			this.grdDetail2TableStyle1.HeaderForeColor = System.Drawing.Color.Black;
			this.grdDetail2TableStyle1.LinkColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail2TableStyle1.SelectionBackColor = System.Drawing.Color.DarkSlateBlue;
			this.grdDetail2TableStyle1.SelectionForeColor = System.Drawing.Color.White;
			// 
			// grdDetail2Col1
			// 
			this.grdDetail2Col1.ActiveBackColor = System.Drawing.SystemColors.Window;
			this.grdDetail2Col1.ActiveForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetail2Col1.BackColor = System.Drawing.SystemColors.Window;
			this.grdDetail2Col1.ContextMenu = null;
			this.grdDetail2Col1.EditFormat = "##;(##)";
			this.grdDetail2Col1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetail2Col1.Format = "##;(##)";
			this.grdDetail2Col1.FormatInfo = null;
			this.grdDetail2Col1.NullText = "-";
			this.grdDetail2Col1.ReadOnly = true;
			this.grdDetail2Col1.UsingTableStyleColors = true;
			this.grdDetail2Col1.Width = 75;
			// 
			// grdDetail2Col2
			// 
			this.grdDetail2Col2.ActiveBackColor = System.Drawing.SystemColors.Window;
			this.grdDetail2Col2.ActiveForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetail2Col2.BackColor = System.Drawing.SystemColors.Window;
			this.grdDetail2Col2.ContextMenu = null;
			this.grdDetail2Col2.EditFormat = "##;(##)";
			this.grdDetail2Col2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdDetail2Col2.Format = "##;(##)";
			this.grdDetail2Col2.FormatInfo = null;
			this.grdDetail2Col2.NullText = "-";
			this.grdDetail2Col2.UsingTableStyleColors = true;
			this.grdDetail2Col2.Width = 75;
			// 
			// MasterDetail3Grid
			// 
			this.Name = "MasterDetail3Grid";
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.GBoxTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox55.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDetail2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// This property and those below read and write the grid, table style or column directly,
		/// and nothing is cached here.
		/// </summary>
		public string grdDetail2Text 
		{
			get {return grdDetail2.CaptionText; }
			set {grdDetail2.CaptionText=value ;}
		}

		public string grdDetail2DataMember 
		{
			get {return grdDetail2.DataMember; }
			set {grdDetail2.DataMember = value ;}
		}

		public string grdDetail2TableStyle1MappingName
		{
			get {return grdDetail2TableStyle1.MappingName; }
			set {grdDetail2TableStyle1.MappingName = value ;}
		}
		public string grdDetail2Col1Text
		{
			get {return grdDetail2Col1.HeaderText ;}
			set { grdDetail2Col1.HeaderText = value ;}
		}
		public string grdDetail2Col2Text
		{
			get {return grdDetail2Col2.HeaderText;}
			set {grdDetail2Col2.HeaderText = value ;}
		}
		public string grdDetail2Col1MappingName
		{
			get {return grdDetail2Col1.MappingName;} 
			set {grdDetail2Col1.MappingName = value;}
		}
		public string grdDetail2Col2MappingName
		{
			get {return grdDetail2Col2.MappingName;}
			set {grdDetail2Col2.MappingName = value;}
		}
		public Object grdDetail2DataSource 
		{
			get {return grdDetail2.DataSource;}
			set {grdDetail2.DataSource = value;}
		}
		public int grdDetail2Col1Width
		{
			get {return grdDetail2Col1.Width;}
			set {grdDetail2Col1.Width = value ;}
		}
		public int grdDetail2Col2Width
		{
			get {return grdDetail2Col2.Width;}
			set {grdDetail2Col2.Width =value ;}
		}
		#endregion

	    #region Grid Functions


		/// <summary>
		/// The tab is selected first because a control on a tab page that is not selected is hidden
		/// and cannot take focus. Column 2's editor is focused before column 1's, so the caret ends
		/// in column 1.
		/// </summary>
		public void grdDetail2Focus()
		{
			this.tabControl1.SelectedTab = this.tabPage4;
			grdDetail2.Focus();
			grdDetail2Col2.TextBox.Focus();
			grdDetail2Col1.TextBox.Focus();
		}
		/// <summary>
		/// Binds the data first and then sets the styles. The table style's MappingName must equal
		/// the list name of the bound member for the grid to use it. For example, with DataMember
		/// "Orders", the mapping name must be "Orders".
		/// </summary>
		public void grdDetail2Create(DataSet IngrdDetail2DataSource,string IngrdDetail2DataMember,string IngrdDetail2TableStyle1MappingName,string IngrdDetail2Col1MappingName,string IngrdDetail2Col1Text,int IngrdDetail2Col1Width,string IngrdDetail2Col2MappingName,string IngrdDetail2Col2Text,int IngrdDetail2Col2Width)
		{
			grdDetail2.SetDataBinding(IngrdDetail2DataSource,IngrdDetail2DataMember);

			grdDetail2Col1MappingName = IngrdDetail2Col1MappingName;
			grdDetail2Col2MappingName = IngrdDetail2Col2MappingName;

			grdDetail2Col1Text = IngrdDetail2Col1Text;
			grdDetail2Col2Text = IngrdDetail2Col2Text;

			grdDetail2TableStyle1MappingName = IngrdDetail2TableStyle1MappingName;
			grdDetail2Col1Width = IngrdDetail2Col1Width;
			grdDetail2Col2Width = IngrdDetail2Col2Width;
		}
		/// <summary>
		/// The checks run in order, so if two key values are equal the earlier code wins. For
		/// example, if nextKeyValue holds 13, releasing Enter sends 1. No handler means nothing is
		/// raised.
		/// </summary>
		protected virtual void OngrdDetail2Col1KeyPress(KeyEventArgs e)
		{
			if (grdDetail2Col1KeyPress != null )
			{
				if (e.KeyValue == this.beforeKeyValue )
				{
					grdDetail2Col1KeyPress(this ,e , 0);
				}
				else if (e.KeyValue == this.nextKeyValue )
				{
					grdDetail2Col1KeyPress(this ,e , 1);
				}
				else if (e.KeyValue == this.nextKey2Value )
				{
					grdDetail2Col1KeyPress(this ,e , 2);
				}
				else
				{
					grdDetail2Col1KeyPress(this ,e , -1);
				}
			}
		}
		private void IngrdDetail2Col1KeyPress(object sender, KeyEventArgs e)
		{
			this.OngrdDetail2Col1KeyPress(e);
		}

		private void groupBox3_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
		public string Page4_Text
		{
			get{return this.tabPage4.Text;}
			set{this.tabPage4.Text =value;}
		}

		/// <summary>
		/// The page is hidden by removing it from tabControl1.Controls. When it is shown again it
		/// is appended at the end, so its position can differ from the designer's order. Nothing
		/// happens when the value is unchanged, which keeps the page from being added twice.
		/// </summary>
		public bool Page4_Visible
		{
			get 
			{
				return Page3Visible;
			}
			set
			{
				if (value != Page3Visible)
				{
					if (value == true  )
					{
						this.tabControl1.Controls.Add(this.tabPage4); ;
					}else
					{
						this.tabControl1.Controls.Remove(this.tabPage4); ;
					}
					Page3Visible = value ;
				}
			}
		}
			/// <summary>
			/// Adds a plain DataGridTextBoxColumn without the formatting or key wiring of the
			/// designer columns.
			/// </summary>
			public void AddColToGrdDetail2(string MappingName,int Width,string HeaderText)
			{
			DataGridTextBoxColumn dgcCol = new DataGridTextBoxColumn();
			dgcCol.HeaderText = HeaderText;
			dgcCol.FormatInfo = null;
			
			dgcCol.MappingName = MappingName;

			dgcCol.Width = Width;
			this.grdDetail2TableStyle1.GridColumnStyles.Add(dgcCol);
			}

		/// <summary>
		/// The detail row index is saved before the refresh, which moves the grid to its first row.
		/// grdDetail2 is refreshed only when the master or grdDetail2 is off row 0. For example, a
		/// saved index of 4 is restored after the refresh, while 0 needs no restore.
		/// </summary>
		[Browsable(true)]public override void RefreshGridState()
		{
			int CurrentDetailRowIndex = this.grdDetail2.CurrentRowIndex ;
			DataGridCell dcMasterCell = grdMaster.CurrentCell ;
			if ((dcMasterCell.RowNumber != 0) || (grdDetail2.CurrentCell.RowNumber != 0 ))
			{
				RefreshGridState(this.grdDetail2);
			}
			base.RefreshGridState();
			//Because of refresh grid the current position set to first rowcolumn
			if (CurrentDetailRowIndex > 0  )
			{
				grdDetail2.CurrentRowIndex = CurrentDetailRowIndex;
			}


		}
		protected override void OnLeave(EventArgs e)
		{
			try
			{
                // Commits any pending edit in grdDetail2's current cell. Any exception, such as an
                // out-of-range column index, is ignored so that base.OnLeave still runs.
                grdDetail2.EndEdit(grdDetail2.TableStyles[0].GridColumnStyles[grdDetail2.CurrentCell.ColumnNumber], grdDetail2.CurrentCell.RowNumber, false);
			}catch{}
			base.OnLeave(e);
		}

		private void grdDetail2_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Runs each time focus leaves grdDetail2, and any failure is ignored.
				RefreshGridState(this.grdDetail2);
			
			}catch{}
		}
		#endregion






	}
}
