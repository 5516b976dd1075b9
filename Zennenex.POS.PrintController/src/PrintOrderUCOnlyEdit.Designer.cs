namespace Zennenex.POS.PrintController
{
	partial class PrintOrderUCOnlyEdit
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelQuantityDifference;

        private System.Windows.Forms.Label label14;

        private System.Windows.Forms.Label label12;

        private System.Windows.Forms.Label label15;

        private System.Windows.Forms.Label lblOnlineOrder;

        private System.Windows.Forms.Label label13;

        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            Zennenex.POS.PrintController.PrintableControls.MeasureTag measureTag1 = new Zennenex.POS.PrintController.PrintableControls.MeasureTag();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelWareNameList = new System.Windows.Forms.Label();
            this.labelNumber2 = new System.Windows.Forms.Label();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelMixedFactor = new System.Windows.Forms.Label();
            this.labelLine7 = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelMemberName = new System.Windows.Forms.Label();
            this.labelLine6 = new System.Windows.Forms.Label();
            this.labelLine5 = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelLine4 = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.labelCashierName = new System.Windows.Forms.Label();
            this.labelFactureId = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelFactureOutput = new System.Windows.Forms.Label();
            this.lableFactureNo = new System.Windows.Forms.Label();
            this.labelServiceKind = new System.Windows.Forms.Label();
            this.labelChangeFacture = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelQuantityDifference = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblOnlineOrder = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(279, 281);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(2, 0);
            this.label3.TabIndex = 68;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 281);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(2, 0);
            this.label2.TabIndex = 67;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 280);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 0);
            this.label1.TabIndex = 66;
            // 
            // labelTime
            // 
            this.labelTime.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold);
            this.labelTime.Location = new System.Drawing.Point(8, 153);
            this.labelTime.Name = "labelTime";
            this.labelTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelTime.Size = new System.Drawing.Size(118, 19);
            this.labelTime.TabIndex = 65;
            this.labelTime.Text = "ساعت";
            // 
            // labelWareNameList
            // 
            this.labelWareNameList.Font = new System.Drawing.Font("B Yekan", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelWareNameList.Location = new System.Drawing.Point(12, 213);
            this.labelWareNameList.Name = "labelWareNameList";
            this.labelWareNameList.Size = new System.Drawing.Size(265, 23);
            this.labelWareNameList.TabIndex = 59;
            measureTag1.Location = new System.Drawing.Point(0, 0);
            measureTag1.Size = new System.Drawing.Size(0, 0);
            measureTag1.Wrap = false;
            this.labelWareNameList.Tag = measureTag1;
            this.labelWareNameList.Text = "نام محصول999";
            // 
            // labelNumber2
            // 
            this.labelNumber2.BackColor = System.Drawing.Color.Black;
            this.labelNumber2.Font = new System.Drawing.Font("B Homa", 8F, System.Drawing.FontStyle.Bold);
            this.labelNumber2.ForeColor = System.Drawing.Color.White;
            this.labelNumber2.Location = new System.Drawing.Point(6, 4);
            this.labelNumber2.Name = "labelNumber2";
            this.labelNumber2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelNumber2.Size = new System.Drawing.Size(49, 26);
            this.labelNumber2.TabIndex = 57;
            this.labelNumber2.Text = "ش فیش";
            this.labelNumber2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelHeader.ForeColor = System.Drawing.Color.Black;
            this.labelHeader.Location = new System.Drawing.Point(62, 27);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(98, 32);
            this.labelHeader.TabIndex = 32;
            this.labelHeader.Text = "چاپ مجدد9";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMixedFactor
            // 
            this.labelMixedFactor.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMixedFactor.ForeColor = System.Drawing.Color.Black;
            this.labelMixedFactor.Location = new System.Drawing.Point(39, 282);
            this.labelMixedFactor.Name = "labelMixedFactor";
            this.labelMixedFactor.Size = new System.Drawing.Size(213, 22);
            this.labelMixedFactor.TabIndex = 31;
            this.labelMixedFactor.Text = "فیش مختلط";
            this.labelMixedFactor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLine7
            // 
            this.labelLine7.BackColor = System.Drawing.Color.Black;
            this.labelLine7.Location = new System.Drawing.Point(6, 304);
            this.labelLine7.Name = "labelLine7";
            this.labelLine7.Size = new System.Drawing.Size(275, 2);
            this.labelLine7.TabIndex = 30;
            this.labelLine7.Visible = false;
            // 
            // labelDescription
            // 
            this.labelDescription.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelDescription.ForeColor = System.Drawing.Color.Black;
            this.labelDescription.Location = new System.Drawing.Point(12, 284);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(266, 0);
            this.labelDescription.TabIndex = 29;
            this.labelDescription.Text = "توضیحات";
            this.labelDescription.Tag = Zennenex.POS.PrintController.PrintableControls.MeasureTag.CreateWrapped();
            // 
            // labelMemberName
            // 
            this.labelMemberName.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMemberName.Location = new System.Drawing.Point(64, 261);
            this.labelMemberName.Name = "labelMemberName";
            this.labelMemberName.Size = new System.Drawing.Size(214, 17);
            this.labelMemberName.TabIndex = 28;
            this.labelMemberName.Text = "مشترک";
            // 
            // labelLine6
            // 
            this.labelLine6.BackColor = System.Drawing.Color.Black;
            this.labelLine6.Location = new System.Drawing.Point(6, 280);
            this.labelLine6.Name = "labelLine6";
            this.labelLine6.Size = new System.Drawing.Size(275, 0);
            this.labelLine6.TabIndex = 27;
            // 
            // labelLine5
            // 
            this.labelLine5.BackColor = System.Drawing.Color.Black;
            this.labelLine5.Location = new System.Drawing.Point(6, 254);
            this.labelLine5.Name = "labelLine5";
            this.labelLine5.Size = new System.Drawing.Size(275, 2);
            this.labelLine5.TabIndex = 26;
            // 
            // labelQuantity
            // 
            this.labelQuantity.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelQuantity.Location = new System.Drawing.Point(11, 179);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(44, 31);
            this.labelQuantity.TabIndex = 23;
            this.labelQuantity.Text = "تعداد";
            this.labelQuantity.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelName.Location = new System.Drawing.Point(176, 180);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(101, 30);
            this.labelName.TabIndex = 22;
            this.labelName.Text = "نام محصول";
            // 
            // labelLine4
            // 
            this.labelLine4.BackColor = System.Drawing.Color.Black;
            this.labelLine4.Location = new System.Drawing.Point(6, 210);
            this.labelLine4.Name = "labelLine4";
            this.labelLine4.Size = new System.Drawing.Size(275, 2);
            this.labelLine4.TabIndex = 21;
            // 
            // labelDate
            // 
            this.labelDate.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold);
            this.labelDate.Location = new System.Drawing.Point(8, 131);
            this.labelDate.Name = "labelDate";
            this.labelDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelDate.Size = new System.Drawing.Size(118, 19);
            this.labelDate.TabIndex = 20;
            this.labelDate.Text = "تاریخ";
            // 
            // labelLine3
            // 
            this.labelLine3.BackColor = System.Drawing.Color.Black;
            this.labelLine3.Location = new System.Drawing.Point(6, 176);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new System.Drawing.Size(275, 2);
            this.labelLine3.TabIndex = 19;
            // 
            // labelCashierName
            // 
            this.labelCashierName.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold);
            this.labelCashierName.Location = new System.Drawing.Point(180, 153);
            this.labelCashierName.Name = "labelCashierName";
            this.labelCashierName.Size = new System.Drawing.Size(100, 19);
            this.labelCashierName.TabIndex = 18;
            this.labelCashierName.Text = "نام صندوقدار";
            // 
            // labelFactureId
            // 
            this.labelFactureId.Font = new System.Drawing.Font("B Yekan", 7F, System.Drawing.FontStyle.Bold);
            this.labelFactureId.ForeColor = System.Drawing.Color.Black;
            this.labelFactureId.Location = new System.Drawing.Point(162, 131);
            this.labelFactureId.Name = "labelFactureId";
            this.labelFactureId.Size = new System.Drawing.Size(54, 19);
            this.labelFactureId.TabIndex = 16;
            this.labelFactureId.Text = "999999";
            // 
            // labelNumber
            // 
            this.labelNumber.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold);
            this.labelNumber.Location = new System.Drawing.Point(220, 131);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(60, 19);
            this.labelNumber.TabIndex = 14;
            this.labelNumber.Text = "ش فاکتور :";
            // 
            // labelFactureOutput
            // 
            this.labelFactureOutput.Font = new System.Drawing.Font("B Homa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelFactureOutput.Location = new System.Drawing.Point(11, 69);
            this.labelFactureOutput.Name = "labelFactureOutput";
            this.labelFactureOutput.Size = new System.Drawing.Size(270, 23);
            this.labelFactureOutput.TabIndex = 12;
            this.labelFactureOutput.Text = "خروجی فاکتور";
            // 
            // lableFactureNo
            // 
            this.lableFactureNo.BackColor = System.Drawing.Color.Black;
            this.lableFactureNo.Font = new System.Drawing.Font("B Yekan", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lableFactureNo.ForeColor = System.Drawing.Color.White;
            this.lableFactureNo.Location = new System.Drawing.Point(6, 30);
            this.lableFactureNo.Name = "lableFactureNo";
            this.lableFactureNo.Size = new System.Drawing.Size(49, 19);
            this.lableFactureNo.TabIndex = 0;
            this.lableFactureNo.Text = "999";
            this.lableFactureNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelServiceKind
            // 
            this.labelServiceKind.BackColor = System.Drawing.Color.Black;
            this.labelServiceKind.Font = new System.Drawing.Font("B Homa", 12F, System.Drawing.FontStyle.Bold);
            this.labelServiceKind.ForeColor = System.Drawing.Color.White;
            this.labelServiceKind.Location = new System.Drawing.Point(7, 96);
            this.labelServiceKind.Name = "labelServiceKind";
            this.labelServiceKind.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelServiceKind.Size = new System.Drawing.Size(274, 32);
            this.labelServiceKind.TabIndex = 17;
            this.labelServiceKind.Text = "نوع سرویس";
            this.labelServiceKind.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelChangeFacture
            // 
            this.labelChangeFacture.Font = new System.Drawing.Font("B Homa", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelChangeFacture.ForeColor = System.Drawing.Color.Black;
            this.labelChangeFacture.Location = new System.Drawing.Point(62, 0);
            this.labelChangeFacture.Name = "labelChangeFacture";
            this.labelChangeFacture.Size = new System.Drawing.Size(188, 33);
            this.labelChangeFacture.TabIndex = 64;
            this.labelChangeFacture.Text = "این سفارش تغییر کرده است";
            this.labelChangeFacture.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(9, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(270, 2);
            this.label4.TabIndex = 69;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(9, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(270, 2);
            this.label5.TabIndex = 70;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(8, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(2, 26);
            this.label6.TabIndex = 71;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(278, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(2, 26);
            this.label7.TabIndex = 72;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Black;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(55, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(2, 45);
            this.label8.TabIndex = 154;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Black;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(4, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(2, 45);
            this.label9.TabIndex = 155;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Black;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(4, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 2);
            this.label10.TabIndex = 157;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Black;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(4, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 2);
            this.label11.TabIndex = 158;
            // 
            // labelQuantityDifference
            // 
            this.labelQuantityDifference.Font = new System.Drawing.Font("B Yekan", 13F, System.Drawing.FontStyle.Bold);
            this.labelQuantityDifference.Location = new System.Drawing.Point(7, 213);
            this.labelQuantityDifference.Name = "labelQuantityDifference";
            this.labelQuantityDifference.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelQuantityDifference.Size = new System.Drawing.Size(48, 23);
            this.labelQuantityDifference.TabIndex = 60;
            this.labelQuantityDifference.Text = "+99";
            this.labelQuantityDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(170, 61);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 2);
            this.label14.TabIndex = 167;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(278, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(2, 26);
            this.label12.TabIndex = 166;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(170, 35);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(110, 2);
            this.label15.TabIndex = 165;
            // 
            // lblOnlineOrder
            // 
            this.lblOnlineOrder.Font = new System.Drawing.Font("B Homa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblOnlineOrder.Location = new System.Drawing.Point(171, 37);
            this.lblOnlineOrder.Name = "lblOnlineOrder";
            this.lblOnlineOrder.Size = new System.Drawing.Size(108, 23);
            this.lblOnlineOrder.TabIndex = 164;
            this.lblOnlineOrder.Text = "ش فاکتور";
            this.lblOnlineOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(170, 35);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(2, 26);
            this.label13.TabIndex = 168;
            // 
            // PrintOrderUCOnlyEdit
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lblOnlineOrder);
            this.Controls.Add(this.labelQuantityDifference);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelWareNameList);
            this.Controls.Add(this.labelNumber2);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelMixedFactor);
            this.Controls.Add(this.labelLine7);
            this.Controls.Add(this.labelMemberName);
            this.Controls.Add(this.labelLine6);
            this.Controls.Add(this.labelLine5);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelLine4);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelLine3);
            this.Controls.Add(this.labelCashierName);
            this.Controls.Add(this.labelFactureId);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.labelFactureOutput);
            this.Controls.Add(this.lableFactureNo);
            this.Controls.Add(this.labelServiceKind);
            this.Controls.Add(this.labelChangeFacture);
            this.Controls.Add(this.labelDescription);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PrintOrderUCOnlyEdit";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(287, 314);
            this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.Label lableFactureNo;
		private System.Windows.Forms.Label labelFactureOutput;
		private System.Windows.Forms.Label labelNumber;
		private System.Windows.Forms.Label labelFactureId;
		private System.Windows.Forms.Label labelServiceKind;
		private System.Windows.Forms.Label labelCashierName;
		private System.Windows.Forms.Label labelLine3;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Label labelLine4;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelQuantity;
		private System.Windows.Forms.Label labelLine5;
		private System.Windows.Forms.Label labelLine6;
		private System.Windows.Forms.Label labelMemberName;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelLine7;
		private System.Windows.Forms.Label labelMixedFactor;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.Label labelNumber2;
		private System.Windows.Forms.Label labelWareNameList;
		private System.Windows.Forms.Label labelChangeFacture;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
	}
}
