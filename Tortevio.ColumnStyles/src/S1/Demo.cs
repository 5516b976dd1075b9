/*
 * An evaluation notice dialog that stays on top and cannot be resized. InitializeComponent builds
 * its labels, image and Close button, Demo_Load then writes the expiry text from Licenser.Expire,
 * and the link label tries to open a web page.
 */
namespace Tortevio.ColumnStyles.S1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for Demo.
	/// </summary>
	internal class Demo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Empty at design time; Demo_Load fills it when the form loads.
		/// </summary>
		private System.Windows.Forms.Label labelExpire;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Demo()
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The labels and button are disposed here with the form's Controls collection.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Demo));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.labelExpire = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(7, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(307, 27);
			this.label1.TabIndex = 0;
			this.label1.Text = "You are using an evaluation version of Tortevio.ColumnStyles.SI";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(7, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(307, 68);
			this.label2.TabIndex = 2;
			this.label2.Text = "The evaluation version is fully functional but will always display this informat" +
				"ion. The evaluation license and information regarding legal use of this evaluati" +
				"on can be found in the directory where the evaluation version is installed.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkLabel1
			// 
			this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel1.Location = new System.Drawing.Point(81, 150);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(161, 16);
			this.linkLabel1.TabIndex = 3;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.vendor-site.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(262, 174);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 24);
			this.button1.TabIndex = 4;
			this.button1.Text = "Close";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(7, 129);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(307, 30);
			this.label3.TabIndex = 5;
			this.label3.Text = "To obtain the retail version of Tortevio.ColumnStyles.SI go to";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelExpire
			// 
			this.labelExpire.BackColor = System.Drawing.Color.Transparent;
			this.labelExpire.Location = new System.Drawing.Point(10, 180);
			this.labelExpire.Name = "labelExpire";
			this.labelExpire.Size = new System.Drawing.Size(241, 13);
			this.labelExpire.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.Location = new System.Drawing.Point(3, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(307, 27);
			this.label4.TabIndex = 7;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Demo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(319, 200);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label4,
																		  this.labelExpire,
																		  this.button1,
																		  this.linkLabel1,
																		  this.label2,
																		  this.label1,
																		  this.label3});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Demo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tortevio.ColumnStyles Suite I Evaluation";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Demo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Demo_Load(object sender, System.EventArgs e)
		{
			labelExpire.Text = "Expiry Date : " + Licenser.Expire.ToLongDateString();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Escape also reaches this handler, because button1 is the form's CancelButton.
			Dispose();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any failure to start a browser falls to the catch, which asks the user to open
				// the page by hand.
				System.Diagnostics.Process.Start("http://www.vendor-site.example");
			}
			catch
			{
				MessageBox.Show("If a browser window doesn't open you may need to open your browser and navigate to www.vendor-site.example manually", "Tortevio.ColumnStyles.SI Evaluation");
			}
		}

	}
}
