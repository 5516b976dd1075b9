namespace Zennenex.POS.LORVIROComponents.Reservation
{
    partial class AddEditReservationFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSaloon = new System.Windows.Forms.GroupBox();
            this.dataGridBoolColumn2 = new System.Windows.Forms.DataGridBoolColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.groupBoxReceiptBill = new System.Windows.Forms.GroupBox();
            this.groupBoxRecieverAccount = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxCeremonyType = new System.Windows.Forms.ComboBox();
            this.textBoxReserverMellicode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxReserverName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxReserverTel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxReserverMobile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxReserverAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxPayerAccount = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TimePickerToTime = new System.Windows.Forms.DateTimePicker();
            this.datePickerDate = new System.Windows.Forms.DatePicker();
            this.radioButtonSaloon = new System.Windows.Forms.RadioButton();
            this.radioButtonCourier = new System.Windows.Forms.RadioButton();
            this.timePickerAlarm = new System.Windows.Forms.DateTimePicker();
            this.datePickerAlarm = new System.Windows.Forms.DatePicker();
            this.checkBoxAlarm = new System.Windows.Forms.CheckBox();
            this.textBoxExtraPercent = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxGuestCount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxEarnestMoney = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timePickerFromTime = new System.Windows.Forms.DateTimePicker();
            this.textBoxReservationId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapterFactureOutputKinds = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapterFactureOutputs = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapterReservationFactureOutputs = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDataAdapterReservationCeremonyType = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
            this.groupBoxReceiptBill.SuspendLayout();
            this.groupBoxRecieverAccount.SuspendLayout();
            this.groupBoxPayerAccount.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSaloon
            // 
            this.groupBoxSaloon.Location = new System.Drawing.Point(11, 314);
            this.groupBoxSaloon.Name = "groupBoxSaloon";
            this.groupBoxSaloon.Size = new System.Drawing.Size(492, 217);
            this.groupBoxSaloon.TabIndex = 3;
            this.groupBoxSaloon.TabStop = false;
            this.groupBoxSaloon.Text = "سالن ها / میزها";
            this.groupBoxSaloon.Visible = false;
            // 
            // dataGridBoolColumn2
            // 
            this.dataGridBoolColumn2.AllowNull = false;
            this.dataGridBoolColumn2.HeaderText = "انتخاب";
            this.dataGridBoolColumn2.MappingName = "FACTURE_OUTPUT_IS_SELECTED_BL";
            this.dataGridBoolColumn2.NullText = "--";
            this.dataGridBoolColumn2.Width = 50;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "کد";
            this.dataGridTextBoxColumn3.MappingName = "FACTURE_OUTPUT_ID";
            this.dataGridTextBoxColumn3.NullText = "--";
            this.dataGridTextBoxColumn3.ReadOnly = true;
            this.dataGridTextBoxColumn3.Width = 40;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "نام";
            this.dataGridTextBoxColumn4.MappingName = "FACTURE_OUTPUT_NAME_VC";
            this.dataGridTextBoxColumn4.NullText = "--";
            this.dataGridTextBoxColumn4.ReadOnly = true;
            this.dataGridTextBoxColumn4.Width = 85;
            // 
            // dataGridBoolColumn1
            // 
            this.dataGridBoolColumn1.AllowNull = false;
            this.dataGridBoolColumn1.HeaderText = "انتخاب";
            this.dataGridBoolColumn1.MappingName = "FACTURE_OUTPUT_KIND_IS_SELECTED_BL";
            this.dataGridBoolColumn1.NullText = "--";
            this.dataGridBoolColumn1.Width = 50;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "کد";
            this.dataGridTextBoxColumn1.MappingName = "FACTURE_OUTPUT_KIND_ID";
            this.dataGridTextBoxColumn1.NullText = "--";
            this.dataGridTextBoxColumn1.ReadOnly = true;
            this.dataGridTextBoxColumn1.Width = 40;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "نام";
            this.dataGridTextBoxColumn2.MappingName = "FACTURE_OUTPUT_KIND_NAME_VC";
            this.dataGridTextBoxColumn2.NullText = "--";
            this.dataGridTextBoxColumn2.ReadOnly = true;
            this.dataGridTextBoxColumn2.Width = 85;
            // 
            // groupBoxReceiptBill
            // 
            this.groupBoxReceiptBill.BackColor = System.Drawing.Color.Silver;
            this.groupBoxReceiptBill.Controls.Add(this.groupBoxSaloon);
            this.groupBoxReceiptBill.Controls.Add(this.groupBoxRecieverAccount);
            this.groupBoxReceiptBill.Controls.Add(this.groupBoxPayerAccount);
            this.groupBoxReceiptBill.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxReceiptBill.Location = new System.Drawing.Point(0, 0);
            this.groupBoxReceiptBill.Name = "groupBoxReceiptBill";
            this.groupBoxReceiptBill.Size = new System.Drawing.Size(511, 539);
            this.groupBoxReceiptBill.TabIndex = 0;
            this.groupBoxReceiptBill.TabStop = false;
            this.groupBoxReceiptBill.Text = "قرارداد";
            // 
            // groupBoxRecieverAccount
            // 
            this.groupBoxRecieverAccount.Controls.Add(this.label13);
            this.groupBoxRecieverAccount.Controls.Add(this.comboBoxCeremonyType);
            this.groupBoxRecieverAccount.Controls.Add(this.textBoxReserverMellicode);
            this.groupBoxRecieverAccount.Controls.Add(this.label12);
            this.groupBoxRecieverAccount.Controls.Add(this.textBoxDescription);
            this.groupBoxRecieverAccount.Controls.Add(this.label10);
            this.groupBoxRecieverAccount.Controls.Add(this.textBoxReserverName);
            this.groupBoxRecieverAccount.Controls.Add(this.label4);
            this.groupBoxRecieverAccount.Controls.Add(this.textBoxReserverTel);
            this.groupBoxRecieverAccount.Controls.Add(this.label3);
            this.groupBoxRecieverAccount.Controls.Add(this.textBoxReserverMobile);
            this.groupBoxRecieverAccount.Controls.Add(this.label1);
            this.groupBoxRecieverAccount.Controls.Add(this.textBoxReserverAddress);
            this.groupBoxRecieverAccount.Controls.Add(this.label2);
            this.groupBoxRecieverAccount.Location = new System.Drawing.Point(12, 20);
            this.groupBoxRecieverAccount.Name = "groupBoxRecieverAccount";
            this.groupBoxRecieverAccount.Size = new System.Drawing.Size(243, 288);
            this.groupBoxRecieverAccount.TabIndex = 1;
            this.groupBoxRecieverAccount.TabStop = false;
            this.groupBoxRecieverAccount.Text = "اطلاعات رزرو کننده";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(160, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 13);
            this.label13.TabIndex = 36;
            this.label13.Text = "نوع مراسم *:";
            // 
            // comboBoxCeremonyType
            // 
            this.comboBoxCeremonyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCeremonyType.FormattingEnabled = true;
            this.comboBoxCeremonyType.Location = new System.Drawing.Point(6, 74);
            this.comboBoxCeremonyType.Name = "comboBoxCeremonyType";
            this.comboBoxCeremonyType.Size = new System.Drawing.Size(150, 21);
            this.comboBoxCeremonyType.TabIndex = 2;
            this.comboBoxCeremonyType.ValueMember = "RESERVATION_CEREMONY_TYPE.RESERVATION_CEREMONY_TYPE_ID";
            // 
            // textBoxReserverMellicode
            // 
            this.textBoxReserverMellicode.Location = new System.Drawing.Point(6, 47);
            this.textBoxReserverMellicode.Name = "textBoxReserverMellicode";
            this.textBoxReserverMellicode.Size = new System.Drawing.Size(150, 21);
            this.textBoxReserverMellicode.TabIndex = 1;
            this.textBoxReserverMellicode.TextChanged += new System.EventHandler(this.textBoxReserverMellicode_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(162, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 13);
            this.label12.TabIndex = 34;
            this.label12.Text = "کد ملی :";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(6, 208);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(150, 66);
            this.textBoxDescription.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(162, 211);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "توضیحات:";
            // 
            // textBoxReserverName
            // 
            this.textBoxReserverName.Location = new System.Drawing.Point(6, 20);
            this.textBoxReserverName.Name = "textBoxReserverName";
            this.textBoxReserverName.Size = new System.Drawing.Size(150, 21);
            this.textBoxReserverName.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(162, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "نام*:";
            // 
            // textBoxReserverTel
            // 
            this.textBoxReserverTel.Location = new System.Drawing.Point(6, 102);
            this.textBoxReserverTel.Name = "textBoxReserverTel";
            this.textBoxReserverTel.Size = new System.Drawing.Size(150, 21);
            this.textBoxReserverTel.TabIndex = 3;
            this.textBoxReserverTel.TextChanged += new System.EventHandler(this.textBoxReserverTel_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(162, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "تلفن ثابت*:";
            // 
            // textBoxReserverMobile
            // 
            this.textBoxReserverMobile.Location = new System.Drawing.Point(6, 129);
            this.textBoxReserverMobile.Name = "textBoxReserverMobile";
            this.textBoxReserverMobile.Size = new System.Drawing.Size(150, 21);
            this.textBoxReserverMobile.TabIndex = 4;
            this.textBoxReserverMobile.TextChanged += new System.EventHandler(this.textBoxReserverMobile_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(162, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "تلفن همراه:";
            // 
            // textBoxReserverAddress
            // 
            this.textBoxReserverAddress.Location = new System.Drawing.Point(6, 156);
            this.textBoxReserverAddress.Multiline = true;
            this.textBoxReserverAddress.Name = "textBoxReserverAddress";
            this.textBoxReserverAddress.Size = new System.Drawing.Size(150, 46);
            this.textBoxReserverAddress.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(162, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "آدرس:";
            // 
            // groupBoxPayerAccount
            // 
            this.groupBoxPayerAccount.Controls.Add(this.label14);
            this.groupBoxPayerAccount.Controls.Add(this.TimePickerToTime);
            this.groupBoxPayerAccount.Controls.Add(this.datePickerDate);
            this.groupBoxPayerAccount.Controls.Add(this.radioButtonSaloon);
            this.groupBoxPayerAccount.Controls.Add(this.radioButtonCourier);
            this.groupBoxPayerAccount.Controls.Add(this.timePickerAlarm);
            this.groupBoxPayerAccount.Controls.Add(this.datePickerAlarm);
            this.groupBoxPayerAccount.Controls.Add(this.checkBoxAlarm);
            this.groupBoxPayerAccount.Controls.Add(this.textBoxExtraPercent);
            this.groupBoxPayerAccount.Controls.Add(this.label11);
            this.groupBoxPayerAccount.Controls.Add(this.textBoxGuestCount);
            this.groupBoxPayerAccount.Controls.Add(this.label9);
            this.groupBoxPayerAccount.Controls.Add(this.textBoxEarnestMoney);
            this.groupBoxPayerAccount.Controls.Add(this.label8);
            this.groupBoxPayerAccount.Controls.Add(this.label7);
            this.groupBoxPayerAccount.Controls.Add(this.label6);
            this.groupBoxPayerAccount.Controls.Add(this.timePickerFromTime);
            this.groupBoxPayerAccount.Controls.Add(this.textBoxReservationId);
            this.groupBoxPayerAccount.Controls.Add(this.label5);
            this.groupBoxPayerAccount.Location = new System.Drawing.Point(261, 20);
            this.groupBoxPayerAccount.Name = "groupBoxPayerAccount";
            this.groupBoxPayerAccount.Size = new System.Drawing.Size(243, 288);
            this.groupBoxPayerAccount.TabIndex = 0;
            this.groupBoxPayerAccount.TabStop = false;
            this.groupBoxPayerAccount.Text = "اطلاعات قرارداد";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(164, 101);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 13);
            this.label14.TabIndex = 54;
            this.label14.Text = "تا ساعت:";
            // 
            // TimePickerToTime
            // 
            this.TimePickerToTime.CustomFormat = "HH:mm:00";
            this.TimePickerToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimePickerToTime.Location = new System.Drawing.Point(7, 99);
            this.TimePickerToTime.Name = "TimePickerToTime";
            this.TimePickerToTime.ShowUpDown = true;
            this.TimePickerToTime.Size = new System.Drawing.Size(151, 21);
            this.TimePickerToTime.TabIndex = 53;
            // 
            // datePickerDate
            // 
            this.datePickerDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.datePickerDate.Location = new System.Drawing.Point(6, 45);
            this.datePickerDate.Name = "datePickerDate";
            this.datePickerDate.Size = new System.Drawing.Size(152, 21);
            this.datePickerDate.TabIndex = 9;
            this.datePickerDate.Text = "datePicker1";
            this.datePickerDate.Value = new System.DateTime(2003, 7, 21, 0, 0, 0, 0);
            // 
            // radioButtonSaloon
            // 
            this.radioButtonSaloon.AutoSize = true;
            this.radioButtonSaloon.Location = new System.Drawing.Point(119, 259);
            this.radioButtonSaloon.Name = "radioButtonSaloon";
            this.radioButtonSaloon.Size = new System.Drawing.Size(50, 17);
            this.radioButtonSaloon.TabIndex = 18;
            this.radioButtonSaloon.Text = "سالن";
            this.radioButtonSaloon.UseVisualStyleBackColor = true;
            this.radioButtonSaloon.CheckedChanged += new System.EventHandler(this.radioButtonSaloon_CheckedChanged);
            // 
            // radioButtonCourier
            // 
            this.radioButtonCourier.AutoSize = true;
            this.radioButtonCourier.Checked = true;
            this.radioButtonCourier.Location = new System.Drawing.Point(175, 257);
            this.radioButtonCourier.Name = "radioButtonCourier";
            this.radioButtonCourier.Size = new System.Drawing.Size(60, 17);
            this.radioButtonCourier.TabIndex = 17;
            this.radioButtonCourier.TabStop = true;
            this.radioButtonCourier.Text = "بیرون بر";
            this.radioButtonCourier.UseVisualStyleBackColor = true;
            // 
            // timePickerAlarm
            // 
            this.timePickerAlarm.CustomFormat = "HH:mm";
            this.timePickerAlarm.Enabled = false;
            this.timePickerAlarm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePickerAlarm.Location = new System.Drawing.Point(7, 230);
            this.timePickerAlarm.Name = "timePickerAlarm";
            this.timePickerAlarm.ShowUpDown = true;
            this.timePickerAlarm.Size = new System.Drawing.Size(140, 21);
            this.timePickerAlarm.TabIndex = 16;
            // 
            // datePickerAlarm
            // 
            this.datePickerAlarm.Enabled = false;
            this.datePickerAlarm.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.datePickerAlarm.Location = new System.Drawing.Point(7, 205);
            this.datePickerAlarm.Name = "datePickerAlarm";
            this.datePickerAlarm.Size = new System.Drawing.Size(140, 21);
            this.datePickerAlarm.TabIndex = 15;
            this.datePickerAlarm.Text = "datePicker1";
            this.datePickerAlarm.Value = new System.DateTime(2003, 7, 21, 0, 0, 0, 0);
            // 
            // checkBoxAlarm
            // 
            this.checkBoxAlarm.AutoSize = true;
            this.checkBoxAlarm.Location = new System.Drawing.Point(155, 205);
            this.checkBoxAlarm.Name = "checkBoxAlarm";
            this.checkBoxAlarm.Size = new System.Drawing.Size(80, 17);
            this.checkBoxAlarm.TabIndex = 14;
            this.checkBoxAlarm.Text = "نمایش آلارم";
            this.checkBoxAlarm.UseVisualStyleBackColor = true;
            this.checkBoxAlarm.CheckedChanged += new System.EventHandler(this.checkBoxAlarm_CheckedChanged_1);
            // 
            // textBoxExtraPercent
            // 
            this.textBoxExtraPercent.Location = new System.Drawing.Point(7, 178);
            this.textBoxExtraPercent.Name = "textBoxExtraPercent";
            this.textBoxExtraPercent.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBoxExtraPercent.Size = new System.Drawing.Size(151, 21);
            this.textBoxExtraPercent.TabIndex = 13;
            this.textBoxExtraPercent.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(165, 181);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 52;
            this.label11.Text = "درصد رزرو:";
            // 
            // textBoxGuestCount
            // 
            this.textBoxGuestCount.Location = new System.Drawing.Point(7, 151);
            this.textBoxGuestCount.Name = "textBoxGuestCount";
            this.textBoxGuestCount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBoxGuestCount.Size = new System.Drawing.Size(151, 21);
            this.textBoxGuestCount.TabIndex = 12;
            this.textBoxGuestCount.Text = "0";
            this.textBoxGuestCount.TextChanged += new System.EventHandler(this.textBoxGuestCount_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(165, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 13);
            this.label9.TabIndex = 43;
            this.label9.Text = "تعداد میهمان:";
            // 
            // textBoxEarnestMoney
            // 
            this.textBoxEarnestMoney.Location = new System.Drawing.Point(7, 124);
            this.textBoxEarnestMoney.Name = "textBoxEarnestMoney";
            this.textBoxEarnestMoney.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBoxEarnestMoney.Size = new System.Drawing.Size(151, 21);
            this.textBoxEarnestMoney.TabIndex = 11;
            this.textBoxEarnestMoney.Text = "0";
            this.textBoxEarnestMoney.TextChanged += new System.EventHandler(this.textBoxEarnestMoney_TextChanged_1);
            this.textBoxEarnestMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEarnestMoney_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(165, 127);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 41;
            this.label8.Text = "بیعانه*:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(164, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "از ساعت:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(163, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "تاریخ :";
            // 
            // timePickerFromTime
            // 
            this.timePickerFromTime.CustomFormat = "HH:mm:00";
            this.timePickerFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePickerFromTime.Location = new System.Drawing.Point(7, 72);
            this.timePickerFromTime.Name = "timePickerFromTime";
            this.timePickerFromTime.ShowUpDown = true;
            this.timePickerFromTime.Size = new System.Drawing.Size(151, 21);
            this.timePickerFromTime.TabIndex = 10;
            // 
            // textBoxReservationId
            // 
            this.textBoxReservationId.Location = new System.Drawing.Point(6, 20);
            this.textBoxReservationId.Name = "textBoxReservationId";
            this.textBoxReservationId.ReadOnly = true;
            this.textBoxReservationId.Size = new System.Drawing.Size(151, 21);
            this.textBoxReservationId.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(163, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "شماره قرارداد:";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.LightGray;
            this.groupBox3.Controls.Add(this.buttonOK);
            this.groupBox3.Controls.Add(this.buttonCancel);
            this.groupBox3.Location = new System.Drawing.Point(1, 537);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(509, 74);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "عملیات";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(112, 26);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 30);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "تایید";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(6, 26);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "انصراف";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "Data Source=db.example\\INSTANCE;Initial Catalog=LORVIROBankAccountingStandardDeveloping" +
    ";Persist Security Info=True;User ID=<user>;Password=<password>";
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "SELECT        FACTURE_OUTPUT_KIND_ID, FACTURE_OUTPUT_KIND_NAME_VC, FACTURE_OUTPUT" +
    "_KIND_TYPE_ID\r\nFROM            FACTURE_OUTPUT_KIND\r\nWHERE        (FACTURE_OUTP" +
    "UT_KIND_TYPE_ID = 1)";
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            // 
            // sqlDataAdapterFactureOutputKinds
            // 
            this.sqlDataAdapterFactureOutputKinds.SelectCommand = this.sqlSelectCommand1;
            this.sqlDataAdapterFactureOutputKinds.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "FACTURE_OUTPUT_KIND", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_ID", "FACTURE_OUTPUT_KIND_ID"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_NAME_VC", "FACTURE_OUTPUT_KIND_NAME_VC"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_TYPE_ID", "FACTURE_OUTPUT_KIND_TYPE_ID")})});
            // 
            // sqlSelectCommand2
            // 
            this.sqlSelectCommand2.Connection = this.sqlConnection1;
            // 
            // sqlDataAdapterFactureOutputs
            // 
            this.sqlDataAdapterFactureOutputs.SelectCommand = this.sqlSelectCommand2;
            this.sqlDataAdapterFactureOutputs.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "FACTURE_OUTPUT", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_ID", "FACTURE_OUTPUT_ID"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_ID", "FACTURE_OUTPUT_KIND_ID"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_NAME_VC", "FACTURE_OUTPUT_NAME_VC"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_DESCRIPTION_VC", "FACTURE_OUTPUT_DESCRIPTION_VC"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_ACTIVE_BL", "FACTURE_OUTPUT_ACTIVE_BL"),
                        new System.Data.Common.DataColumnMapping("ACCOUNT_ID", "ACCOUNT_ID")})});
            // 
            // sqlSelectCommand3
            // 
            this.sqlSelectCommand3.CommandText = "SELECT        RESERVATION_ID, FACTURE_OUTPUT_ID\r\nFROM            RESERVATIO" +
    "N_FACTURE_OUTPUT\r\nWHERE        (RESERVATION_ID = @RESERVATION_ID)";
            this.sqlSelectCommand3.Connection = this.sqlConnection1;
            this.sqlSelectCommand3.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RESERVATION_ID", System.Data.SqlDbType.Int, 4, "RESERVATION_ID")});
            // 
            // sqlDataAdapterReservationFactureOutputs
            // 
            this.sqlDataAdapterReservationFactureOutputs.SelectCommand = this.sqlSelectCommand3;
            this.sqlDataAdapterReservationFactureOutputs.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "RESERVATION_FACTURE_OUTPUT", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("RESERVATION_ID", "RESERVATION_ID"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_ID", "FACTURE_OUTPUT_ID")})});
            // 
            // sqlDataAdapterReservationCeremonyType
            // 
            this.sqlDataAdapterReservationCeremonyType.SelectCommand = this.sqlCommand1;
            this.sqlDataAdapterReservationCeremonyType.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "FACTURE_OUTPUT_KIND", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_ID", "FACTURE_OUTPUT_KIND_ID"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_NAME_VC", "FACTURE_OUTPUT_KIND_NAME_VC"),
                        new System.Data.Common.DataColumnMapping("FACTURE_OUTPUT_KIND_TYPE_ID", "FACTURE_OUTPUT_KIND_TYPE_ID")})});
            // 
            // sqlCommand1
            // 
            this.sqlCommand1.CommandText = "SELECT    * from RESERVATION_CEREMONY_TYPE";
            this.sqlCommand1.Connection = this.sqlConnection1;
            // 
            // AddEditReservationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(511, 607);
            this.Controls.Add(this.groupBoxReceiptBill);
            this.Controls.Add(this.groupBox3);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddEditReservationFrm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ایجاد قرارداد";
            this.Load += new System.EventHandler(this.AddEditReservationFrm_Load);
            this.groupBoxReceiptBill.ResumeLayout(false);
            this.groupBoxRecieverAccount.ResumeLayout(false);
            this.groupBoxRecieverAccount.PerformLayout();
            this.groupBoxPayerAccount.ResumeLayout(false);
            this.groupBoxPayerAccount.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSaloon;
        private System.Windows.Forms.GroupBox groupBoxReceiptBill;
        private System.Windows.Forms.GroupBox groupBoxRecieverAccount;
        private System.Windows.Forms.GroupBox groupBoxPayerAccount;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxReserverName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxReserverTel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxReserverMobile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxReserverAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxReservationId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        protected System.Windows.Forms.DateTimePicker timePickerFromTime;
        protected System.Windows.Forms.DatePicker datePickerDate;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapterFactureOutputKinds;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapterFactureOutputs;
        private System.Windows.Forms.TextBox textBoxEarnestMoney;
        private System.Windows.Forms.Label label8;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapterReservationFactureOutputs;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxGuestCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radioButtonSaloon;
        private System.Windows.Forms.RadioButton radioButtonCourier;
        protected System.Windows.Forms.DateTimePicker timePickerAlarm;
        protected System.Windows.Forms.DatePicker datePickerAlarm;
        private System.Windows.Forms.CheckBox checkBoxAlarm;
        private System.Windows.Forms.TextBox textBoxExtraPercent;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxCeremonyType;
        private System.Windows.Forms.TextBox textBoxReserverMellicode;
        private System.Windows.Forms.Label label12;
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapterReservationCeremonyType;
        private System.Data.SqlClient.SqlCommand sqlCommand1;
        private System.Windows.Forms.Label label14;
        protected System.Windows.Forms.DateTimePicker TimePickerToTime;
    }
}
