/*
 * Binds a Windows Forms DataGrid to a DataSet whose schema comes from a file path or a stream and
 * whose rows come from an XML data file, and writes edits back to that file. DataBinding reads the
 * schema once, then reloads the rows, then points the grid and its table style at the chosen
 * table. Callers set the schema source, XmlFileName and DataMember before calling it. Schema and
 * data load failures raise XmlSchemaFileNot instead of throwing. Cancel calls DataBinding again,
 * and Save and the save button write the whole DataSet to XmlFileName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;

namespace QuadaNo.DataGrids
{
	/// <summary>
	/// Summary description for XmlDataGrid.
	/// </summary>
	public class XmlDataGrid : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxXmlDataGrid;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.DataGrid dataGrid;
		/// <summary>
		/// DataBinding checks this path before the stream, so a non-empty path wins over
		/// XmlSchemaStream.
		/// </summary>
		private string xmlSchemaFileName="";
		private string xmlFileName = "";
		private string dataMember = "" ;

		private Stream xmlSchemaStream;
		private string xmlSchemaEmbeddedFileName="";
        private string xmlDataFilter = "";

		/// <summary>
		/// One DataSet serves the whole life of the control; DataBinding clears its rows but keeps
		/// its tables, so the schema is read only on the first call.
		/// </summary>
		private DataSet dataSet = new DataSet() ;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		
		public XmlDataGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.groupBoxXmlDataGrid = new System.Windows.Forms.GroupBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.groupBoxXmlDataGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxXmlDataGrid
			// 
			this.groupBoxXmlDataGrid.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.buttonCancel,
																							  this.buttonSave,
																							  this.dataGrid});
			this.groupBoxXmlDataGrid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxXmlDataGrid.Location = new System.Drawing.Point(0, 0);
			this.groupBoxXmlDataGrid.Name = "groupBoxXmlDataGrid";
			this.groupBoxXmlDataGrid.Size = new System.Drawing.Size(312, 352);
			this.groupBoxXmlDataGrid.TabIndex = 0;
			this.groupBoxXmlDataGrid.TabStop = false;
			this.groupBoxXmlDataGrid.Text = "XmlDataGrid";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(96, 320);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "انصراف";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(8, 320);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "ذخیره";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.DataMember = "";
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(8, 16);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(296, 296);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								 this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												   this.dataGridTextBoxColumn1,
																												   this.dataGridTextBoxColumn2,
																												   this.dataGridTextBoxColumn3});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.MappingName = "";
			this.dataGridTextBoxColumn1.NullText = "-";
			this.dataGridTextBoxColumn1.Width = 20;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.MappingName = "";
			this.dataGridTextBoxColumn2.NullText = "-";
			this.dataGridTextBoxColumn2.Width = 95;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.MappingName = "";
			this.dataGridTextBoxColumn3.NullText = "-";
			this.dataGridTextBoxColumn3.Width = 20;
			// 
			// XmlDataGrid
			// 
			this.Controls.Add(this.groupBoxXmlDataGrid);
			this.Name = "XmlDataGrid";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Size = new System.Drawing.Size(312, 352);
			this.Resize += new System.EventHandler(this.XmlDataGrid_Resize);
			this.groupBoxXmlDataGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The group box fills the control, the grid keeps a 16 px width and 56 px height margin,
		/// and both buttons stay 32 px above the bottom edge. A 400 x 500 control gives a 384 x 444
		/// grid and buttons at y = 468.
		/// </summary>
		private void XmlDataGrid_Resize(object sender, System.EventArgs e)
		{
			this.groupBoxXmlDataGrid.Size = this.Size ;
			this.dataGrid.Width = this.Width-16 ;
			this.dataGrid.Height = this.Height-56 ;

			this.buttonCancel.Location = new Point(
				this.buttonCancel.Location.X ,
				this.Height - 32) ;

			this.buttonSave.Location = new Point(
				this.buttonSave.Location.X,
				this.Height - 32) ;
			
		}

		///*** Data Binding ***///

		public void DataBinding() 
		{
			// Clear drops the rows of every table but keeps tables, columns and relations, which
			// the table count check below relies on. It also discards unsaved edits, so a rebind
			// shows only what the data file holds.
			this.dataSet.Clear() ;

			try
			{
				if (this.dataSet.Tables.Count > 0)
				{
					// Bound before, as Cancel does: Clear kept the schema's tables, and reading the
					// schema into them again fails on its relations.
				}
				else if (this.xmlSchemaFileName != "")
				{
					this.dataSet.ReadXmlSchema(this.xmlSchemaFileName);
				}
				else
				{
					// Rewound so that the schema is read from its start, wherever the stream was
					// left.
					this.xmlSchemaStream.Position = 0 ;
					this.dataSet.ReadXmlSchema(xmlSchemaStream) ;
				}
			}
			catch(Exception ex)
			{
				// This is also reached when neither a path nor a stream was set, because setting
				// Position on a null stream throws. The grid keeps its earlier binding.
				this.OnXmlSchemaFileNot() ;
				
				return ;
			}
            
            if (this.xmlDataFilter != "")
            {
                // Applies only to the first table, through the data set's view manager, whose views
                // the grid bound to the data set shows. The schema must define at least
                // one table, because this line is outside the try blocks.
                this.dataSet.DefaultViewManager.DataViewSettings[0].RowFilter = this.xmlDataFilter;
            }
            
            try
			{
				// The schema is read first so this load fills the declared columns. A missing data
				// file is ignored, leaving the schema's tables empty.
				this.dataSet.ReadXml(this.xmlFileName);
			}
			catch
			{
				// A data file that exists but cannot be read is reported like a schema failure,
				// and the grid keeps whatever binding it had.
				if (File.Exists(this.xmlFileName))
				{
					this.OnXmlSchemaFileNot() ;

					return ;
				}
			}

			// The table style gets the same mapping name as the grid's member, so its column
			// styles apply to that table.
			this.dataGrid.DataSource = dataSet ;
			this.dataGrid.DataMember = this.dataMember ;
			this.dataGridTableStyle1.MappingName = this.dataMember ;
		}

		public string Title
		{
			get
			{
				return this.groupBoxXmlDataGrid.Text ;
			}
			set
			{
				this.groupBoxXmlDataGrid.Text = value ;
			}
		}

		[Category ("Xml")]
		[Browsable(true)]
		public string XmlSchemaFileName
		{
			get
			{
				return this.xmlSchemaFileName ;
			}
			set
			{
				this.xmlSchemaFileName = value ;
			}
		}

		[Category ("Xml")]
		[Browsable(true)]
		public string XmlSchemaEmbeddedFileName
		{
			get
			{
				return this.xmlSchemaEmbeddedFileName ;
			}
			set
			{
				this.xmlSchemaEmbeddedFileName = value ;
			}
		}

		[Category ("Xml")]
		[Browsable(true)]
		public string XmlFileName
		{
			get
			{
				return this.xmlFileName ;
			}
			set
			{
				this.xmlFileName = value ;
			}
		}

		[Category ("Data")]
		[Browsable(true)]
		public string DataMember
		{
			get
			{
				return this.dataMember ;
			}
			set
			{
				this.dataMember = value ;
			}
		}

		/// <summary>
		/// Handlers are kept in the delegate field declared below the cancel handler.
		/// </summary>
		[Category ("Xml")]
		[Browsable(true)]
		public event XmlSchemaFileNotFindEventHandeler XmlSchemaFileNot
		{
			add
			{
				xmlSchemaFileNotHandler += value ;
			}
			remove
			{
				xmlSchemaFileNotHandler -= value ;
			}
		}

		/// <summary>
		/// Handlers get an empty EventArgs and can tell the source only by the sender.
		/// </summary>
		protected virtual void OnXmlSchemaFileNot()
		{
			EventArgs dummy = new EventArgs() ;

            if (xmlSchemaFileNotHandler != null) xmlSchemaFileNotHandler(this, dummy);
		}

		/// <summary>
		/// Overwrites XmlFileName with the entire DataSet and reports the outcome in an information
		/// or error box.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Save data as XML file
				this.dataSet.WriteXml(this.xmlFileName);
				MessageBox.Show(".ذخیره شد" , "" , MessageBoxButtons.OK , MessageBoxIcon.Information) ;
			}
			catch(Exception ex)
			{
				MessageBox.Show(".عملیات ذخیره اطلاعات انجام نشد" , "" , MessageBoxButtons.OK , MessageBoxIcon.Error) ;
			}
		}

		/// <summary>
		/// Reverts uncommitted edits in memory only; the data file is not touched.
		/// </summary>
		public void RejectChanges()
		{
			this.dataSet.RejectChanges() ;	
		}

		/// <summary>
		/// Does the same write as the save button, for callers without the button, but shows plain
		/// message boxes.
		/// </summary>
		public void Save()
		{
			try
			{
				// Save data as XML file
				this.dataSet.WriteXml(this.xmlFileName);
			}
			catch(Exception ex)
			{
				MessageBox .Show(".عملیات ذخیره اطلاعات انجام نشد") ;
				return ;
			}

			MessageBox .Show(".ذخیره شد") ;
		}

		/// <summary>
		/// Rebinding clears the rows and rereads the data file, which discards any edits made since
		/// the last save.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DataBinding() ;
		}

		private XmlSchemaFileNotFindEventHandeler xmlSchemaFileNotHandler ;

		[Category ("Xml")]
		[Browsable(true)]
		public Stream XmlSchemaStream
		{
			get
			{
				return this.xmlSchemaStream ;
			}
			set
			{
				this.xmlSchemaStream = value ;
			}
		}

		/// <summary>
		/// Used as a DataView RowFilter expression and applied on the next DataBinding call.
		/// </summary>
		public string XmlDataFilter
		{
			get 
			{
				return this.xmlDataFilter ;
			}
			set 
			{
				this.xmlDataFilter = value ;
			}
		}

	}
}
