/*
 * Shows a caption label above one editor chosen from a text box, combo box, check box or date
 * picker, all placed at the same spot. Style shows the chosen editor, hides the rest and records
 * the choice. The Resize handler reads that choice to stretch widths and hold the height at 40
 * unless a multiline text box is shown. The BindTo methods each add a data binding to one editor
 * and report any exception as false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuadaNo.Container
{
	/// <summary>
	/// Values start at 1, so the default 0 matches no case in Style or the Resize handler.
	/// </summary>
	public enum TextComboBoxStyle {ComboBox=1,TextBox,CheckBox,DatePicker};

	public class TextComboBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBox1;
		public System.Windows.Forms.ComboBox comboBox1;
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.CheckBox checkBox1;
		public System.Windows.Forms.DatePicker datePicker1;
		/// <summary>
		/// Starts as TextBox, matching the constructor, which leaves only the text box visible.
		/// </summary>
		TextComboBoxStyle ThisStyle = TextComboBoxStyle.TextBox;

		public TextComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			comboBox1.Visible = false;
			checkBox1.Visible = false;		
			datePicker1.Visible = false;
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.datePicker1 = new System.Windows.Forms.DatePicker();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(155, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "برچسب";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(0, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(152, 21);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(0, 15);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(155, 21);
			this.comboBox1.TabIndex = 2;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(0, 15);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(155, 24);
			this.checkBox1.TabIndex = 3;
			// 
			// datePicker1
			// 
			this.datePicker1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.datePicker1.Location = new System.Drawing.Point(15, 15);
			this.datePicker1.Name = "datePicker1";
			this.datePicker1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.datePicker1.Size = new System.Drawing.Size(139, 20);
			this.datePicker1.TabIndex = 4;
			this.datePicker1.Text = "datePicker1";
			this.datePicker1.Value = new System.DateTime(2003, 10, 17, 0, 0, 0, 0);
			// 
			// TextComboBox
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.datePicker1,
																		this.checkBox1,
																		this.comboBox1,
																		this.textBox1,
																		this.label1});
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TextComboBox";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Size = new System.Drawing.Size(155, 40);
			this.Resize += new System.EventHandler(this.TextComboBox_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A height of 40 fits the label plus one editor row. A multiline text box instead fills
		/// the space below its own top. Example: a control height of 120 gives the box 120 - 16 =
		/// 104.
		/// </summary>
		private void TextComboBox_Resize(object sender, System.EventArgs e)
		{
			textBox1.Width = this.Width;
			comboBox1.Width = this.Width;
			checkBox1.Width = this.Width;
			label1.Width = this.Width;

			switch(ThisStyle)
			{
				case TextComboBoxStyle.DatePicker:
					this.Height = 40;
					break;
				case TextComboBoxStyle.ComboBox:
					this.Height = 40;
					break;
				case TextComboBoxStyle.CheckBox:
					this.Height = 40;
					break;
				case TextComboBoxStyle.TextBox:
					if (textBox1.Multiline)
						textBox1.Height = this.Height - textBox1.Top;
					else
						this.Height = 40;
					break;
			}
		}

		public QuadaNo.Container.TextComboBoxStyle Style
		{
			get
			{
				return ThisStyle;
			}
			set
			{
				// Any other value changes no visibility but is still stored below.
				switch(value)
				{
					case TextComboBoxStyle.ComboBox: 
						comboBox1.Visible = true;
						textBox1.Visible = false;
						checkBox1.Visible = false;
						datePicker1.Visible = false;
						this.Height = 40;
						break;
					case TextComboBoxStyle.TextBox:
						comboBox1.Visible = false;
						textBox1.Visible = true;
						checkBox1.Visible = false;
						datePicker1.Visible = false;
						break;
					case TextComboBoxStyle.CheckBox:
						comboBox1.Visible = false;
						textBox1.Visible = false;
						checkBox1.Visible = true;
						datePicker1.Visible = false;
						break;
					case TextComboBoxStyle.DatePicker:
						comboBox1.Visible = false;
						textBox1.Visible = false;
						checkBox1.Visible = false;
						datePicker1.Visible = true;
						break;

				}
				ThisStyle = value;
			}
		}

		public string LableText
		{
			get
			{
				return label1.Text;
			}
			set
			{
				label1.Text = value;
			}
		}

		/// <summary>
		/// Failures, such as a second binding on the same property, come back as false instead of
		/// an exception.
		/// </summary>
		public bool DatePickerBindTo(object DataSource,string DataMember)
		{
			try
			{
				datePicker1.DataBindings.Add("Value",DataSource,DataMember);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}
		public bool TextBoxBindTo(object DataSource,string DataMember)
		{
			try
			{
			textBox1.DataBindings.Add("Text",DataSource,DataMember);
			}
			catch (Exception)
			{
				return false;
			}
			return true;

		}
		public bool CheckBoxBindTo(object DataSource,string DataMember)
		{
			try
			{
			checkBox1.DataBindings.Add("Checked",DataSource,DataMember);
			}
			catch (Exception)
			{
				return false;
			}
			return true;

		}
		/// <summary>
		/// The same DataSource lists the choices and holds the bound value named by SelectedValue.
		/// If the binding throws, the earlier assignments stay in place.
		/// </summary>
		public bool ComboBoxBindTo(object DataSource,string DisplayMember,string ValueMember,string SelectedValue)
		{
			try
			{
				comboBox1.DataSource = DataSource;
				comboBox1.DisplayMember = DisplayMember;
				comboBox1.ValueMember = ValueMember;
				comboBox1.DataBindings.Add("SelectedValue",DataSource,SelectedValue);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
		public bool TextBoxMultiLine
		{
			get
			{
				return textBox1.Multiline;
			}
			set
			{
				// Leaving multiline mode returns the control to its single-row height.
				if (value == false)
				{
					this.Height = 40;
				}
				textBox1.Multiline = value;
			}
		}
		public string CheckBoxText 
		{
			get 
			{
				return checkBox1.Text;
			}
			set
			{
				 checkBox1.Text = value;
			}
		}
	}
}
