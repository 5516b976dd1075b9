/*
 * Shows two right-to-left XmlDataGrid controls side by side and, when the form loads, binds both
 * to the same embedded schema, XML file and "element1" data member. The first grid maps two
 * columns and applies a row filter; the second maps only the count column and shows unfiltered
 * rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuadaNo
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private QuadaNo.DataGrids.XmlDataGrid xmlDataGrid1;
		private QuadaNo.DataGrids.XmlDataGrid xmlDataGrid2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so designer components are
			// released then and not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.xmlDataGrid1 = new QuadaNo.DataGrids.XmlDataGrid();
			this.xmlDataGrid2 = new QuadaNo.DataGrids.XmlDataGrid();
			this.SuspendLayout();
			// 
			// xmlDataGrid1
			// 
			this.xmlDataGrid1.DataMember = "";
			this.xmlDataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.xmlDataGrid1.Location = new System.Drawing.Point(8, 8);
			this.xmlDataGrid1.Name = "xmlDataGrid1";
			this.xmlDataGrid1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.xmlDataGrid1.Size = new System.Drawing.Size(312, 368);
			this.xmlDataGrid1.TabIndex = 0;
			this.xmlDataGrid1.Title = "XmlDataGrid";
			this.xmlDataGrid1.XmlDataFilter = "";
			this.xmlDataGrid1.XmlFileName = "";
			this.xmlDataGrid1.XmlSchemaEmbeddedFileName = "";
			this.xmlDataGrid1.XmlSchemaFileName = "";
			this.xmlDataGrid1.XmlSchemaStream = null;
			// 
			// xmlDataGrid2
			// 
			this.xmlDataGrid2.DataMember = "";
			this.xmlDataGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(178)));
			this.xmlDataGrid2.Location = new System.Drawing.Point(320, 8);
			this.xmlDataGrid2.Name = "xmlDataGrid2";
			this.xmlDataGrid2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.xmlDataGrid2.Size = new System.Drawing.Size(312, 368);
			this.xmlDataGrid2.TabIndex = 1;
			this.xmlDataGrid2.Title = "XmlDataGrid";
			this.xmlDataGrid2.XmlDataFilter = "";
			this.xmlDataGrid2.XmlFileName = "";
			this.xmlDataGrid2.XmlSchemaEmbeddedFileName = "";
			this.xmlDataGrid2.XmlSchemaFileName = "";
			this.xmlDataGrid2.XmlSchemaStream = null;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 382);
			this.Controls.Add(this.xmlDataGrid2);
			this.Controls.Add(this.xmlDataGrid1);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Form1_Load(object sender, System.EventArgs e)
		{
			System.Reflection.Assembly assembly1=System.Reflection.Assembly.GetExecutingAssembly();

			System.IO.Stream s1;
			// The resource name is the default namespace plus the file name; a mismatch makes this
			// return null.
			s1=assembly1.GetManifestResourceStream("QuadaNo.XMLSchema1.xsd");
			xmlDataGrid1.XmlSchemaStream =s1   ;
			xmlDataGrid1.XmlFileName = "account.xml";
			xmlDataGrid1.DataMember = "element1";
			xmlDataGrid1.dataGridTextBoxColumn1.MappingName = "name";
			xmlDataGrid1.dataGridTextBoxColumn1.HeaderText = "نام کالا";
			xmlDataGrid1.dataGridTextBoxColumn1.Width = 90;
			xmlDataGrid1.XmlDataFilter = "Name = '1'";

			xmlDataGrid1.dataGridTextBoxColumn2.MappingName = "Count";
			xmlDataGrid1.dataGridTextBoxColumn2.HeaderText = "تعداد";
			xmlDataGrid1.dataGridTextBoxColumn2.Width = 90;

			System.Reflection.Assembly assembly2=System.Reflection.Assembly.GetExecutingAssembly();

			System.IO.Stream s2;
			// Each grid gets its own stream, so reading one does not move the other's position.
			s2=assembly2.GetManifestResourceStream("QuadaNo.XMLSchema1.xsd");
			xmlDataGrid2.XmlSchemaStream =s2   ;
			xmlDataGrid2.XmlFileName = "account.xml";
			xmlDataGrid2.DataMember = "element1";

			// Only the second column is mapped here; the first column keeps its default mapping.
			xmlDataGrid2.dataGridTextBoxColumn2.MappingName = "Count";
			xmlDataGrid2.dataGridTextBoxColumn2.HeaderText = "تعداد";
			xmlDataGrid2.dataGridTextBoxColumn2.Width = 90;

		}
	}
}
