/*
 * Builds a right-to-left order slip out of fixed labels, fills it through write-only setters, and
 * sends it to a printer through the base control. Setting FactureId also looks up any online order
 * for that facture in SQL Server, then shows or hides the boxed online-order area. The
 * WareNameList setter grows the item list and pushes every lower control down. It also reads the
 * flags from IsDescriptions, so that property must be set first. QuantityList and
 * QuantityListPrevious size their rows by the item list's font height so the columns line up. The
 * base class receives the description frame, footer and change labels through property overrides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.PrintController
{
    public class PrintOrderUC : PrintableUserControl, IPrintableOrderUserControl
    {
        #region UI_Controlld
        /// <summary>
        /// Number box drawn as white-on-black by default; the constructor can switch it to
        /// black-on-white.
        /// </summary>
        private Label lableFactureNo;
        private Label labelFactureOutput;
        private Label labelNumber;
        private Label labelFactureId;
        private Label labelServiceKind;
        private Label labelCashierName;
        private Label labelLine3;
        private Label labelDate;
        private Label labelLine4;
        private Label labelName;
        private Label labelQuantity;
        private Label labelLine5;
        private Label labelLine6;
        private Label labelMemberName;
        private Label labelDescription;
        private Label labelLine7;
        private Label labelMixedFactor;
        private Label labelHeader;
        private Label labelNumber2;
        private Label labelQuantityList;
        private Label labelWareNameList;
        private Label labelQuantityListPrevious;
        private Label labelChangeFacture;
        private Label labelTime;
        private Label labelPreviousQuantity;
        /// <summary>
        /// Label1 to label15 have no text and act as drawn lines: black labels 2 pixels thick or
        /// wide, framing the number box, the service kind and the online-order box.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label15;
        private Label label14;
        private Label lblOnlineOrder;
        private Label lblGuestCount;
        #endregion
        /// <summary>
        /// Container released in Dispose; InitializeComponent here never fills it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Height of one list row, taken from labelWareNameList's font by each of the three list
        /// setters.
        /// </summary>
        private int _fontHeight;
        private UtilityClasses.ChangeRegionalFormat myclass;

        private bool _isFactureDeleted;
        /// <summary>
        /// Per-row flags from IsDescriptions; a false entry at row n+1 makes WareNameList draw a
        /// separator under row n.
        /// </summary>
        private List<bool> isDescriptions;
        private Label lblKioskSerial;
        private Label lblKioskSerialNumber;

        /// <summary>
        /// Frees the component container before handing disposal to the base control.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout on a 287 by 316 control. The item list's Tag holds a MeasureTag
        /// with Wrap false, while labelDescription's MeasureTag has Wrap true.
        /// </summary>
        private void InitializeComponent()
        {
            var measureTag1 = new Zennenex.POS.PrintController.PrintableControls.MeasureTag();
            var measureTag2 = new Zennenex.POS.PrintController.PrintableControls.MeasureTag();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelQuantityListPrevious = new System.Windows.Forms.Label();
            this.labelQuantityList = new System.Windows.Forms.Label();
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
            this.labelPreviousQuantity = new System.Windows.Forms.Label();
            this.labelChangeFacture = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblOnlineOrder = new System.Windows.Forms.Label();
            this.lblGuestCount = new System.Windows.Forms.Label();
            this.lblKioskSerial = new System.Windows.Forms.Label();
            this.lblKioskSerialNumber = new System.Windows.Forms.Label();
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
            this.labelTime.Size = new System.Drawing.Size(74, 19);
            this.labelTime.TabIndex = 65;
            this.labelTime.Text = "ساعت";
            // 
            // labelQuantityListPrevious
            // 
            this.labelQuantityListPrevious.Font = new System.Drawing.Font("B Yekan", 13F, System.Drawing.FontStyle.Bold);
            this.labelQuantityListPrevious.Location = new System.Drawing.Point(65, 213);
            this.labelQuantityListPrevious.Name = "labelQuantityListPrevious";
            this.labelQuantityListPrevious.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelQuantityListPrevious.Size = new System.Drawing.Size(61, 23);
            this.labelQuantityListPrevious.TabIndex = 63;
            this.labelQuantityListPrevious.Text = "999";
            // 
            // labelQuantityList
            // 
            this.labelQuantityList.Font = new System.Drawing.Font("B Yekan", 13F, System.Drawing.FontStyle.Bold);
            this.labelQuantityList.Location = new System.Drawing.Point(5, 213);
            this.labelQuantityList.Name = "labelQuantityList";
            this.labelQuantityList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelQuantityList.Size = new System.Drawing.Size(54, 23);
            this.labelQuantityList.TabIndex = 60;
            this.labelQuantityList.Text = "999";
            // 
            // labelWareNameList
            // 
            measureTag1.Location = new System.Drawing.Point(0, 0);
            measureTag1.Size = new System.Drawing.Size(0, 0);
            measureTag1.Wrap = false;
            this.labelWareNameList.Font = new System.Drawing.Font("B Yekan", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelWareNameList.Location = new System.Drawing.Point(10, 213);
            this.labelWareNameList.Name = "labelWareNameList";
            this.labelWareNameList.Size = new System.Drawing.Size(270, 23);
            this.labelWareNameList.Tag = measureTag1;
            this.labelWareNameList.TabIndex = 59;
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
            measureTag2.Location = new System.Drawing.Point(0, 0);
            measureTag2.Size = new System.Drawing.Size(0, 0);
            measureTag2.Wrap = true;
            this.labelDescription.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelDescription.ForeColor = System.Drawing.Color.Black;
            this.labelDescription.Location = new System.Drawing.Point(12, 284);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(266, 0);
            this.labelDescription.Tag = measureTag2;
            this.labelDescription.TabIndex = 29;
            this.labelDescription.Text = "توضیحات";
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
            this.labelQuantity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelQuantity.Size = new System.Drawing.Size(44, 31);
            this.labelQuantity.TabIndex = 23;
            this.labelQuantity.Text = "تعداد";
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelName.Location = new System.Drawing.Point(179, 180);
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
            this.labelDate.Size = new System.Drawing.Size(51, 19);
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
            this.labelFactureId.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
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
            this.labelFactureOutput.Font = new System.Drawing.Font("B Homa", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelFactureOutput.Location = new System.Drawing.Point(71, 68);
            this.labelFactureOutput.Name = "labelFactureOutput";
            this.labelFactureOutput.Size = new System.Drawing.Size(213, 23);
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
            // labelPreviousQuantity
            // 
            this.labelPreviousQuantity.Font = new System.Drawing.Font("B Titr", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelPreviousQuantity.Location = new System.Drawing.Point(71, 184);
            this.labelPreviousQuantity.Name = "labelPreviousQuantity";
            this.labelPreviousQuantity.Size = new System.Drawing.Size(59, 22);
            this.labelPreviousQuantity.TabIndex = 62;
            this.labelPreviousQuantity.Text = "تعداد قبلی";
            this.labelPreviousQuantity.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(276, 34);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(2, 26);
            this.label12.TabIndex = 162;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(167, 34);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(2, 26);
            this.label13.TabIndex = 161;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(168, 33);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(110, 2);
            this.label15.TabIndex = 159;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(168, 59);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 2);
            this.label14.TabIndex = 163;
            // 
            // lblOnlineOrder
            // 
            this.lblOnlineOrder.Font = new System.Drawing.Font("B Homa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblOnlineOrder.Location = new System.Drawing.Point(169, 35);
            this.lblOnlineOrder.Name = "lblOnlineOrder";
            this.lblOnlineOrder.Size = new System.Drawing.Size(108, 23);
            this.lblOnlineOrder.TabIndex = 12;
            this.lblOnlineOrder.Text = "ش فاکتور";
            this.lblOnlineOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGuestCount
            // 
            this.lblGuestCount.Font = new System.Drawing.Font("B Homa", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblGuestCount.ForeColor = System.Drawing.Color.Black;
            this.lblGuestCount.Location = new System.Drawing.Point(8, 73);
            this.lblGuestCount.Name = "lblGuestCount";
            this.lblGuestCount.Size = new System.Drawing.Size(78, 22);
            this.lblGuestCount.TabIndex = 165;
            this.lblGuestCount.Text = "مهمان";
            this.lblGuestCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKioskSerial
            // 
            this.lblKioskSerial.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold);
            this.lblKioskSerial.Location = new System.Drawing.Point(95, 131);
            this.lblKioskSerial.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lblKioskSerial.Name = "lblKioskSerial";
            this.lblKioskSerial.Size = new System.Drawing.Size(61, 19);
            this.lblKioskSerial.TabIndex = 166;
            this.lblKioskSerial.Text = "س کیوسک :";
            // 
            // lblKioskSerialNumber
            // 
            this.lblKioskSerialNumber.Font = new System.Drawing.Font("B Yekan", 7F, System.Drawing.FontStyle.Bold);
            this.lblKioskSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.lblKioskSerialNumber.Location = new System.Drawing.Point(55, 131);
            this.lblKioskSerialNumber.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lblKioskSerialNumber.Name = "lblKioskSerialNumber";
            this.lblKioskSerialNumber.Size = new System.Drawing.Size(40, 19);
            this.lblKioskSerialNumber.TabIndex = 167;
            this.lblKioskSerialNumber.Text = "99999";
            // 
            // PrintOrderUC
            // 
            this.Controls.Add(this.lblKioskSerialNumber);
            this.Controls.Add(this.lblKioskSerial);
            this.Controls.Add(this.lblGuestCount);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label15);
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
            this.Controls.Add(this.labelQuantityListPrevious);
            this.Controls.Add(this.labelQuantityList);
            this.Controls.Add(this.labelWareNameList);
            this.Controls.Add(this.labelNumber2);
            this.Controls.Add(this.labelHeader);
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
            this.Controls.Add(this.lblOnlineOrder);
            this.Controls.Add(this.labelFactureOutput);
            this.Controls.Add(this.lableFactureNo);
            this.Controls.Add(this.labelServiceKind);
            this.Controls.Add(this.labelPreviousQuantity);
            this.Controls.Add(this.labelChangeFacture);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelMixedFactor);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PrintOrderUC";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(287, 316);
            this.ResumeLayout(false);
        }

        public PrintOrderUC()
        {
            InitializeComponent();
            this._isFactureDeleted = false;
            myclass = new UtilityClasses.ChangeRegionalFormat(this);
            // With the background setting off, the three black boxes get white backgrounds and
            // black text instead.
            if (!Settings.FactureBackground)
            {
                labelNumber2.BackColor = Color.White;
                labelNumber2.ForeColor = Color.Black;
                lableFactureNo.BackColor = Color.White;
                lableFactureNo.ForeColor = Color.Black;
                labelServiceKind.BackColor = Color.White;
                labelServiceKind.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Top line of the frame around the kitchen description.
        /// </summary>
        protected override Label KitchenDescriptionsTopLine
        {
            get { return labelLine6; }
        }

        protected override Label KitchenDescriptionsSideLine1
        {
            get { return label2; }
        }

        protected override Label KitchenDescriptionsSideLine2
        {
            get { return label3; }
        }

        /// <summary>
        /// Bottom line of that frame; like the side lines it starts at height 0 in the layout.
        /// </summary>
        protected override Label KitchenDescriptionsBottomLine
        {
            get { return label1; }
        }

        protected override Label KitchenDescriptionsLabel
        {
            get { return labelDescription; }
        }

        /// <summary>
        /// Footer text and line given to the base class.
        /// </summary>
        protected override Label PrintKindFooterLabel
        {
            get { return labelMixedFactor; }
        }

        protected override Label FooterLine
        {
            get { return labelLine7; }
        }

        protected override Label LabelChangeFacture
        {
            get { return labelChangeFacture; }
        }

        /// <summary>
        /// Previous-quantity column header and values given to the base class.
        /// </summary>
        protected override Label LabelExtraQuantity
        {
            get { return labelPreviousQuantity; }
        }

        protected override Label LabelExtraQuantityList
        {
            get { return labelQuantityListPrevious; }
        }

        /// <summary>
        /// Setting this to true turns both quantity columns white so they disappear on the
        /// printed page. Separator lines are also skipped once this is true.
        /// </summary>
        public bool IsFactureDeleted
        {
            // Backing field starts false in the constructor.
            get { return _isFactureDeleted; }
            set {
                _isFactureDeleted = value;
                // Only a true value changes colours; setting false afterwards does not turn the
                // quantities black again.
                if (value)
                {
                    labelQuantityList.ForeColor = Color.White;
                    labelQuantityListPrevious.ForeColor = Color.White;
                }
            }
        }

        public string GuestCount
        {
            set
            {
                // Null, empty or the text "0" clears the label; any other value gets the suffix
                // appended, so "3" prints as 3 followed by the suffix.
                if (string.IsNullOrEmpty(value) || value == "0")
                {
                    lblGuestCount.Text = "";
                    return;
                }
                lblGuestCount.Text = value.ToString() + "مهمان";
            }
        }
        public bool IsShowGuestCount
        {
            set
            {
                lblGuestCount.Visible = value;
            }
        }

        /// <summary>
        /// Each assignment also runs a database lookup through SetOnlineOrder.
        /// </summary>
        public int FactureId
        {
            set
            {
                labelFactureId.Text = value.ToString().Trim();
                SetOnlineOrder(value);
            }
        }

        public int DailyFactureId
        {
            set
            {
                // Setting 2 or -1 keeps the last two digits and any other setting keeps three;
                // 1234 prints "34" in two-digit mode. A remainder of 0 (1200) prints "100", and in
                // three-digit mode 2000 prints the word set below.
                if (Settings.FactureIDDigitCount == 2 || Settings.FactureIDDigitCount == -1)
                {
                    this.lableFactureNo.Text = (value % 100).ToString().Trim();
                    if (this.lableFactureNo.Text.Trim() == "0")
                    {
                        this.lableFactureNo.Text = "100";
                    }
                }
                else
                {
                    this.lableFactureNo.Text = (value % 1000).ToString().Trim();
                    if (this.lableFactureNo.Text.Trim() == "0")
                    {
                        this.lableFactureNo.Text = "هزار";
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same label as DailyFactureId, so whichever setter runs last wins.
        /// </summary>
        public int FactureNumber
        {
            set
            {
                lableFactureNo.Text = value.ToString();
                // Keeps only the last three characters, so 12345 prints "345".
                if (!string.IsNullOrEmpty(lableFactureNo.Text))
                    if (lableFactureNo.Text.Length > 3)
                        lableFactureNo.Text =
                            lableFactureNo.Text.Substring(lableFactureNo.Text.Length - 3, 3);
            }
        }

        /// <summary>
        /// Fills or hides the online-order box for a facture. Any exception is logged and
        /// swallowed, and the finally block always closes the connection.
        /// </summary>
        private void SetOnlineOrder(int factureId)
        {
            SqlConnection conn = new SqlConnection(Settings.ConnectionString);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open) conn.Open();

                // The ISNULL defaults make the query return one row even when nothing matches,
                // with Id 0 meaning no online order.
                SqlCommand cmd = new SqlCommand(@"
declare @Id int = 0
declare @FactureNo int = 0
declare @InterfaceType tinyint = 0

SELECT top 1 @Id = o.Id, @FactureNo = o.FactureNo, @InterfaceType = i.InterfaceType
FROM dbo.OnlineOrder o
INNER JOIN dbo.OnlineInterface i ON o.OnlineInterfaceId = i.OnlineInterfaceId
WHERE FactureId = @FactureId

select ISNULL (@Id, 0), ISNULL (@FactureNo, 0), ISNULL (@InterfaceType, 0)", conn);
                cmd.Parameters.AddWithValue("@FactureId", factureId);

                string onlineOrderText;

                var onlineOrderId = -1;
                int onlineOrderFactureNo = -1;
                int onlineOrderInterfaceType = -1;

                SqlDataReader dataReader = cmd.ExecuteReader();
                // Reads every returned row; the last row wins.
                while (dataReader.Read())
                {
                    onlineOrderId = Convert.ToInt32(dataReader[0]);
                    onlineOrderFactureNo = Convert.ToInt32(dataReader[1]);
                    onlineOrderInterfaceType = Convert.ToInt32(dataReader[2]);
                }

                // A positive Id shows the box. The text is the entry from textList picked by the
                // interface type, then a number.
                if (onlineOrderId > 0)
                {
                    string[] textList = { "", "کیوسک", "اسنپ", "اِلِ فود" };
                    // Interface type 1 shows the order's FactureNo in the box and puts the order
                    // Id in the kiosk serial label. Other types show the order Id and hide both
                    // kiosk labels.
                    if (onlineOrderInterfaceType == 1)
                    {
                        onlineOrderText = textList[onlineOrderInterfaceType] + " " + onlineOrderFactureNo.ToString();
                        lblKioskSerialNumber.Text = onlineOrderId.ToString();
                    }
                    else
                    {
                        onlineOrderText = textList[onlineOrderInterfaceType] + " " + onlineOrderId.ToString();

                        lblKioskSerial.Visible = false;
                        lblKioskSerialNumber.Visible = false;
                    }
                    lblOnlineOrder.Text = onlineOrderText;
                }
                else
                {
                    // No online order: hide the four frame lines, the box text and both kiosk
                    // labels.
                    label15.Visible = false;
                    label13.Visible = false;
                    label14.Visible = false;
                    label12.Visible = false;
                    lblOnlineOrder.Visible = false;
                    lblKioskSerial.Visible = false;
                    lblKioskSerialNumber.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // After an error the labels keep whatever they held before the failure, at first
                // the designer's placeholder text.
                LogManager.Logger.SaveError(ex, System.Reflection.MethodInfo.GetCurrentMethod());
            }
            finally
            {
                conn.Close();
            }
        }

        public string FactureOutput
        {
            set { labelFactureOutput.Text = value.ToString().Trim(); }
        }

        public string ServiceKind
        {
            set { labelServiceKind.Text = value.ToString().Trim(); }
        }

        public string CashierName
        {
            // Prefixes the cashier caption before the trimmed name.
            set { labelCashierName.Text = "صندوقدار : " + value.Trim(); }
        }

        public string Date
        {
            set { labelDate.Text = value; }
        }

        public string Time
        {
            set { labelTime.Text = value; }
        }

        public string MemberName
        {
            set
            {
                // Blank text, or text containing the phrase checked here, clears the label.
                // Otherwise the caption prefix and the trimmed name are shown.
                if (value.Trim() == "" || value.Contains("بدون اشتراک")) labelMemberName.Text = "";
                else labelMemberName.Text = "مشترک : " + value.Trim();
            }
        }

        public string Description
        {
            set
            {
                // Whitespace-only text counts as empty and hides the frame lines around the
                // description.
                if (value.Trim() == "")
                {
                    labelDescription.Text = "";
                    labelLine6.Visible = false;
                    label1.Visible = false;
                    label2.Visible = false;
                    label3.Visible = false;
                }
                else
                {
                    labelDescription.Text = value.Trim();
                }
            }
        }

        /// <summary>
        /// Requires IsDescriptions to have been set, because the separator step reads its Count.
        /// </summary>
        public ArrayList WareNameList
        {
            set
            {
                _fontHeight = labelWareNameList.Font.Height;
                int i = 0;
                resetLocationSize();
                labelWareNameList.Text = "";
                // Rows are joined with newlines, so three names give three lines.
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelWareNameList.Text += "\n";
                    labelWareNameList.Text += value[i].ToString();
                }
                // Height is (Count + 1) rows. With 3 items and a 20-pixel font the label is 80
                // pixels tall.
                labelWareNameList.Height = (i + 1) * _fontHeight;

                // Moves every control whose top is at least 10 pixels below the list's top by
                // Count × fontHeight − 18; with 3 items and 20 pixels that is 42. The list itself
                // and the quantity labels on the same row stay put.
                foreach (Control c in Controls)
                {
                    if (c.Top >= labelWareNameList.Top + 10)
                        c.Top += value.Count * _fontHeight -18;
                }

                if (isDescriptions.Count > 0)
                {
                    // Runs to Count − 2 because each check looks at the next row's flag.
                    for (int i2 = 0; i2 < isDescriptions.Count - 1; i2++)
                    {
                        if (!isDescriptions[i2 + 1])
                        {
                            insertWareNameListSeparatorLabel(i2, labelWareNameList.Top + 3, _fontHeight);
                        }
                    }
                }
                // Sends the list to the back so the separator labels just added draw over it.
                labelWareNameList.SendToBack();
            }
        }

        public ArrayList QuantityList
        {
            set
            {
                // Uses the item list's font, not this label's own font, so the quantity rows match
                // the name rows.
                _fontHeight = labelWareNameList.Font.Height;
                int i = 0;
                labelQuantityList.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelQuantityList.Text += "\n";

                    // Only nonzero double and int values print as numbers. A fractional part gives
                    // three decimals (1.5 prints "1.500"), and whole values print plainly (2
                    // prints "2").
                    if ((typeof(double) == value[i].GetType() || typeof(int) == value[i].GetType()) && Convert.ToDouble(value[i]) != 0)
                    {
                        if ((Convert.ToDouble(value[i]) - Math.Truncate(Convert.ToDouble(value[i]))
                            ) > 0)
                        {
                            labelQuantityList.Text += Convert.ToDouble(value[i]).ToString("0.000");
                        }
                        else
                        {
                            labelQuantityList.Text += value[i].ToString();
                        }
                    }
                    else
                    {
                      
                        // Strings print as given. Zeros and other types print two spaces, which
                        // keeps the row count in step with the names.
                        if (typeof(String) == value[i].GetType())
                        {
                            labelQuantityList.Text += value[i]?.ToString();
                        }
                        else
                        {
                            labelQuantityList.Text += "  ";
                        }
                    }
                }

                // Same (Count + 1) height rule as the item list.
                labelQuantityList.Height = (i + 1) * _fontHeight;
            }
        }

        /// <summary>
        /// Same formatting rules as QuantityList, applied to the previous-quantity column.
        /// </summary>
        public ArrayList QuantityListPrevious
        {
            set
            {
                _fontHeight = labelWareNameList.Font.Height;
                int i = 0;
                labelQuantityListPrevious.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelQuantityListPrevious.Text += "\n";

                    if ((typeof(double) == value[i].GetType() || typeof(int) == value[i].GetType()) && Convert.ToDouble(value[i]) != 0)
                    {
                        if ((Convert.ToDouble(value[i]) - Math.Truncate(Convert.ToDouble(value[i]))
                            ) > 0)
                        {
                            labelQuantityListPrevious.Text += Convert.ToDouble(value[i]).ToString("0.000");
                        }
                        else
                        {
                            labelQuantityListPrevious.Text += value[i].ToString();
                        }
                    }
                    else
                    {

                        if (typeof(String) == value[i].GetType())
                        {
                            labelQuantityListPrevious.Text += value[i]?.ToString();
                        }
                        else
                        {
                            labelQuantityListPrevious.Text += "  ";
                        }
                    }
                }

                labelQuantityListPrevious.Height = (i + 1) * _fontHeight;
            }
        }

        public List<bool> IsDescriptions
        {
            set { isDescriptions = value; }
        }

        public string MixedFactorFlag
        {
            set { labelMixedFactor.Text = value; }
        }

        public string HeaderText
        {
            set { labelHeader.Text = value; }
        }

        /// <summary>
        /// Moves the main labels to fixed, more compact coordinates and shrinks the two list labels
        /// to one row.
        /// </summary>
        private void ResetLocations()
        {
            labelWareNameList.Size = new Size(174, 20);
            labelQuantityList.Size = new Size(30, 20);
            lableFactureNo.Location = new Point(10, 24);
            labelFactureOutput.Location = new Point(48, 26);
            labelNumber.Location = new Point(194, 52);
            labelFactureId.Location = new Point(104, 50);
            labelServiceKind.Location = new Point(8, 50);
            labelCashierName.Location = new Point(130, 74);
            labelLine3.Location = new Point(6, 90);
            labelDate.Location = new Point(8, 74);
            labelLine4.Location = new Point(6, 108);
            labelName.Location = new Point(146, 92);
            labelQuantity.Location = new Point(10, 92);
            labelWareNameList.Location = new Point(52, 114);
            labelQuantityList.Location = new Point(14, 114);
            labelLine5.Location = new Point(6, 138);
            labelLine6.Location = new Point(6, 158);
            labelMemberName.Location = new Point(12, 142);
            labelDescription.Location = new Point(12, 164);
            labelLine7.Location = new Point(6, 238);
            labelMixedFactor.Location = new Point(46, 212);
        }

        /// <summary>
        /// Adds a 1-pixel red line under item row index. It is skipped when the facture is marked
        /// deleted.
        /// </summary>
        private void insertWareNameListSeparatorLabel(int index, int firstTop, int fontHeight)
        {
            if (IsFactureDeleted) return;
            Label label = new Label();
            int distanceAdder = 0;
            // Extra offset grows with the row: 0 up to index 8, 8 for 9 to 16, and 18 beyond. For
            // index 10, firstTop 216 and font 20, top is 216 + 11 × 20 + 8 = 444.
            if (index > 16) distanceAdder += 18;
            else if (index > 8) distanceAdder += 8;
            int top = firstTop + (index + 1) * fontHeight + distanceAdder;

            label.Size = new Size(220, 1);
            label.ForeColor = Color.Black;
            label.BackColor = Color.Red;
            label.Location = new Point(10, top);
            // Called before the label has a parent, so the z-order that counts is the one set by
            // SendToBack in WareNameList.
            label.BringToFront();
            Controls.Add(label);
        }

        void IPrintableOrderUserControl.PrintToPrinter(string printerName)
        {
            // The explicit interface member cannot be reached through this, so the call binds to
            // the PrintToPrinter the class inherits.
            this.PrintToPrinter(printerName);
        }
    }
}
