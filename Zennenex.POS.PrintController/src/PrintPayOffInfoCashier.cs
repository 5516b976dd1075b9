/*
 * Builds a printable cashier close-out report from a fixed layout of WinForms labels: a header
 * block, then five titled sections stacked down the control. Callers fill the header with
 * AddAdditionalInfo and each section with its own Add method. Each section method writes its text
 * label, then shifts every control lying lower on the control, so later sections follow the text's
 * height. Shifts add up, so calling one section method twice moves the controls below it twice.
 */
using System.Windows.Forms;

namespace Zennenex.POS.PrintController {
	public class PrintPayOffInfoCashier : PrintableUserControl {

		#region Constructors

		public PrintPayOffInfoCashier() {
			InitializeComponent();
		}

		#endregion


		#region Methods

		public void AddCash(string text, int numberOfLines) {
			// Each text line counts as 20 pixels, and this is how far the controls below move. For
			// example, numberOfLines 3 gives a shift of 60 and a label 80 high, because the label
			// gets one extra line of height.
			int height = 20 * numberOfLines;

			if (string.IsNullOrEmpty(text)) {
				// Null or empty text leaves the label's designer size and text as they are, and
				// pulls the controls below up by 15 pixels.
				height = -15;
			}
			else {
				text += "\n";
				lblCash.Size = new System.Drawing.Size(272, 20 * (numberOfLines + 1));
				lblCash.Text = text.Trim();
			}

			foreach (Control control in Controls) {
				// Only controls whose top is strictly lower than the label's top move, so the
				// label and everything above it stay put. Resizing the label never changes its own
				// top.
				if (control.Top > lblCash.Top) {
					control.Top = control.Top + height;
				}
			}
		}

		/// <summary>
		/// Same sizing and shifting rule as AddCash, applied to the bank section.
		/// </summary>
		public void AddBank(string text, int numberOfLines) {
			int height = 20 * numberOfLines;

			if (string.IsNullOrEmpty(text)) {
				height = -15;
			}
			else {
				text += "\n";
				lblBank.Size = new System.Drawing.Size(272, 20 * (numberOfLines + 1));
				lblBank.Text = text.Trim();
			}

			foreach (Control control in Controls) {
				if (control.Top > lblBank.Top) {
					control.Top = control.Top + height;
				}
			}
		}

		/// <summary>
		/// Same sizing and shifting rule as AddCash, applied to the company section.
		/// </summary>
		public void AddComapny(string text, int numberOfLines) {
			int height = 20 * numberOfLines;

			if (string.IsNullOrEmpty(text)) {
				height = -15;
			}
			else {
				text += "\n";
				lblComapny.Size = new System.Drawing.Size(272, 20 * (numberOfLines + 1));
				lblComapny.Text = text.Trim();
			}

			foreach (Control control in Controls) {
				if (control.Top > lblComapny.Top) {
					control.Top = control.Top + height;
				}
			}
		}

		/// <summary>
		/// Same sizing and shifting rule as AddCash, applied to the payment section.
		/// </summary>
		public void AddPayment(string text, int numberOfLines) {
			int height = 20 * numberOfLines;

			if (string.IsNullOrEmpty(text)) {
				height = -15;
			}
			else {
				text += "\n";
				lblPayment.Size = new System.Drawing.Size(272, 20 * (numberOfLines + 1));
				lblPayment.Text = text.Trim();
			}

			foreach (Control control in Controls) {
				if (control.Top > lblPayment.Top) {
					control.Top = control.Top + height;
				}
			}
		}

		/// <summary>
		/// Same sizing and shifting rule as AddCash, applied to the receive section.
		/// </summary>
		public void AddReceive(string text, int numberOfLines) {
			int height = 20 * numberOfLines;

			if (string.IsNullOrEmpty(text)) {
				height = -15;
			}
			else {
				text += "\n";
				lblReceive.Size = new System.Drawing.Size(272, 20 * (numberOfLines + 1));
				lblReceive.Text = text.Trim();
			}

			foreach (Control control in Controls) {
				if (control.Top > lblReceive.Top) {
					control.Top = control.Top + height;
				}
			}
		}

		/// <summary>
		/// Fills the header labels. It moves no controls, so it can be called before or after the
		/// section methods.
		/// </summary>
		public void AddAdditionalInfo(string userName, System.DateTime fromDate, System.DateTime toDate) {
			lblRestaurantInfo.Text = Settings.RestaurantName;
			lblUser.Text = userName;

			// Dates are converted to the Persian calendar and written as year/month/day with no
			// zero padding; for example, month 3 prints as 3.
			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
			lblFromDate.Text = pc.GetYear(fromDate).ToString() + "/" + pc.GetMonth(fromDate).ToString() + "/" + pc.GetDayOfMonth(fromDate).ToString();
			lblToDate.Text = pc.GetYear(toDate).ToString() + "/" + pc.GetMonth(toDate).ToString() + "/" + pc.GetDayOfMonth(toDate).ToString();

			// Times take the hour and minute straight from each DateTime, also without zero
			// padding.
			lblFromTime.Text = fromDate.Hour.ToString() + ":" + fromDate.Minute.ToString();
			lblToTime.Text = toDate.Hour.ToString() + ":" + toDate.Minute.ToString();
		}
		#endregion


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only managed components are released when disposing is true; the base class handles
			// the rest.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.labelChangeFacture = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblCash = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblBank = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblComapny = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblPayment = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblReceive = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblRestaurantInfo = new System.Windows.Forms.Label();
			this.labelLine3 = new System.Windows.Forms.Label();
			this.lblFromDate = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblToDate = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblFromTime = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblToTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelChangeFacture
			// 
			this.labelChangeFacture.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.labelChangeFacture.ForeColor = System.Drawing.Color.Black;
			this.labelChangeFacture.Location = new System.Drawing.Point(32, 5);
			this.labelChangeFacture.Name = "labelChangeFacture";
			this.labelChangeFacture.Size = new System.Drawing.Size(218, 33);
			this.labelChangeFacture.TabIndex = 65;
			this.labelChangeFacture.Text = "گزارش بستن صندوق";
			this.labelChangeFacture.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.LightGray;
			this.label4.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(7, 182);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(272, 33);
			this.label4.TabIndex = 65;
			this.label4.Text = "تسویه نقدی";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCash
			// 
			this.lblCash.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblCash.ForeColor = System.Drawing.Color.Black;
			this.lblCash.Location = new System.Drawing.Point(7, 222);
			this.lblCash.Name = "lblCash";
			this.lblCash.Size = new System.Drawing.Size(272, 33);
			this.lblCash.TabIndex = 65;
			this.lblCash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.LightGray;
			this.label6.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(7, 262);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(272, 33);
			this.label6.TabIndex = 65;
			this.label6.Text = "تسویه بانکی";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblBank
			// 
			this.lblBank.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblBank.ForeColor = System.Drawing.Color.Black;
			this.lblBank.Location = new System.Drawing.Point(7, 302);
			this.lblBank.Name = "lblBank";
			this.lblBank.Size = new System.Drawing.Size(272, 33);
			this.lblBank.TabIndex = 65;
			this.lblBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.LightGray;
			this.label8.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(7, 341);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(272, 33);
			this.label8.TabIndex = 65;
			this.label8.Text = "تسویه شرکتی";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblComapny
			// 
			this.lblComapny.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblComapny.ForeColor = System.Drawing.Color.Black;
			this.lblComapny.Location = new System.Drawing.Point(7, 380);
			this.lblComapny.Name = "lblComapny";
			this.lblComapny.Size = new System.Drawing.Size(272, 33);
			this.lblComapny.TabIndex = 65;
			this.lblComapny.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.LightGray;
			this.label10.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(7, 418);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(272, 33);
			this.label10.TabIndex = 65;
			this.label10.Text = "برداشت از صندوق";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPayment
			// 
			this.lblPayment.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblPayment.ForeColor = System.Drawing.Color.Black;
			this.lblPayment.Location = new System.Drawing.Point(7, 457);
			this.lblPayment.Name = "lblPayment";
			this.lblPayment.Size = new System.Drawing.Size(272, 33);
			this.lblPayment.TabIndex = 65;
			this.lblPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.LightGray;
			this.label12.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(7, 495);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(272, 33);
			this.label12.TabIndex = 65;
			this.label12.Text = "واریز به صندوق";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblReceive
			// 
			this.lblReceive.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblReceive.ForeColor = System.Drawing.Color.Black;
			this.lblReceive.Location = new System.Drawing.Point(7, 533);
			this.lblReceive.Name = "lblReceive";
			this.lblReceive.Size = new System.Drawing.Size(272, 33);
			this.lblReceive.TabIndex = 65;
			this.lblReceive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(204, 71);
			this.label1.Name = "label1";
			this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label1.Size = new System.Drawing.Size(80, 33);
			this.label1.TabIndex = 65;
			this.label1.Text = "از تاریخ :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(68, 73);
			this.label2.Name = "label2";
			this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label2.Size = new System.Drawing.Size(51, 33);
			this.label2.TabIndex = 65;
			this.label2.Text = "کاربر :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRestaurantInfo
			// 
			this.lblRestaurantInfo.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblRestaurantInfo.ForeColor = System.Drawing.Color.Black;
			this.lblRestaurantInfo.Location = new System.Drawing.Point(32, 38);
			this.lblRestaurantInfo.Name = "lblRestaurantInfo";
			this.lblRestaurantInfo.Size = new System.Drawing.Size(218, 33);
			this.lblRestaurantInfo.TabIndex = 65;
			this.lblRestaurantInfo.Text = "نام رستوران";
			this.lblRestaurantInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelLine3
			// 
			this.labelLine3.BackColor = System.Drawing.Color.Black;
			this.labelLine3.Location = new System.Drawing.Point(4, 173);
			this.labelLine3.Name = "labelLine3";
			this.labelLine3.Size = new System.Drawing.Size(275, 2);
			this.labelLine3.TabIndex = 66;
			// 
			// lblFromDate
			// 
			this.lblFromDate.Font = new System.Drawing.Font("B Homa", 10F, System.Drawing.FontStyle.Bold);
			this.lblFromDate.ForeColor = System.Drawing.Color.Black;
			this.lblFromDate.Location = new System.Drawing.Point(124, 71);
			this.lblFromDate.Name = "lblFromDate";
			this.lblFromDate.Size = new System.Drawing.Size(77, 33);
			this.lblFromDate.TabIndex = 65;
			this.lblFromDate.Text = "تاریخ :";
			this.lblFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("B Homa", 10F, System.Drawing.FontStyle.Bold);
			this.lblUser.ForeColor = System.Drawing.Color.Black;
			this.lblUser.Location = new System.Drawing.Point(7, 73);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(58, 33);
			this.lblUser.TabIndex = 65;
			this.lblUser.Text = "کاربر :";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(204, 104);
			this.label3.Name = "label3";
			this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label3.Size = new System.Drawing.Size(80, 33);
			this.label3.TabIndex = 65;
			this.label3.Text = "تا تاریخ :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblToDate
			// 
			this.lblToDate.Font = new System.Drawing.Font("B Homa", 10F, System.Drawing.FontStyle.Bold);
			this.lblToDate.ForeColor = System.Drawing.Color.Black;
			this.lblToDate.Location = new System.Drawing.Point(124, 104);
			this.lblToDate.Name = "lblToDate";
			this.lblToDate.Size = new System.Drawing.Size(77, 33);
			this.lblToDate.TabIndex = 65;
			this.lblToDate.Text = "تاریخ :";
			this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(204, 137);
			this.label7.Name = "label7";
			this.label7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label7.Size = new System.Drawing.Size(80, 33);
			this.label7.TabIndex = 65;
			this.label7.Text = "از ساعت :";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFromTime
			// 
			this.lblFromTime.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.lblFromTime.ForeColor = System.Drawing.Color.Black;
			this.lblFromTime.Location = new System.Drawing.Point(147, 137);
			this.lblFromTime.Name = "lblFromTime";
			this.lblFromTime.Size = new System.Drawing.Size(54, 33);
			this.lblFromTime.TabIndex = 65;
			this.lblFromTime.Text = "تاریخ :";
			this.lblFromTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(70, 137);
			this.label11.Name = "label11";
			this.label11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label11.Size = new System.Drawing.Size(80, 33);
			this.label11.TabIndex = 65;
			this.label11.Text = "تا ساعت :";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblToTime
			// 
			this.lblToTime.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold);
			this.lblToTime.ForeColor = System.Drawing.Color.Black;
			this.lblToTime.Location = new System.Drawing.Point(14, 137);
			this.lblToTime.Name = "lblToTime";
			this.lblToTime.Size = new System.Drawing.Size(54, 33);
			this.lblToTime.TabIndex = 65;
			this.lblToTime.Text = "تاریخ :";
			this.lblToTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PrintPayOffInfoCashier
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelLine3);
			this.Controls.Add(this.lblReceive);
			this.Controls.Add(this.lblPayment);
			this.Controls.Add(this.lblComapny);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.lblBank);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblCash);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblToTime);
			this.Controls.Add(this.lblFromTime);
			this.Controls.Add(this.lblToDate);
			this.Controls.Add(this.lblFromDate);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblRestaurantInfo);
			this.Controls.Add(this.labelChangeFacture);
			this.Name = "PrintPayOffInfoCashier";
			this.Size = new System.Drawing.Size(287, 584);
			this.ResumeLayout(false);

		}
		#endregion


		#region Fields

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The lbl-prefixed labels are rewritten by the methods above; the other labels keep their
		/// designer text as fixed captions.
		/// </summary>
		private System.Windows.Forms.Label labelChangeFacture;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblCash;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblBank;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblComapny;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblPayment;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblReceive;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblRestaurantInfo;
		private System.Windows.Forms.Label labelLine3;
		private System.Windows.Forms.Label lblFromDate;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblToDate;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblFromTime;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblToTime;
		#endregion
	}
}
