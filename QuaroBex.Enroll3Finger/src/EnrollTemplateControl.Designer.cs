namespace QuaroBex.Enroll3Finger
{
    partial class EnrollTemplateControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fingerReadControl3 = new QuaroBex.FingerReader.FingerReadControl();
            this.fingerReadControl2 = new QuaroBex.FingerReader.FingerReadControl();
            this.pictureBoxHand = new System.Windows.Forms.PictureBox();
            this.fingerReadControl1 = new QuaroBex.FingerReader.FingerReadControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHand)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.5F));
            this.tableLayoutPanel1.Controls.Add(this.fingerReadControl3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.fingerReadControl2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxHand, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.fingerReadControl1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(698, 174);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // fingerReadControl3
            // 
            this.fingerReadControl3.BackColor = System.Drawing.SystemColors.Control;
            this.fingerReadControl3.BackgroundColor = -2147483633;
            this.fingerReadControl3.ControlTouch = false;
            this.fingerReadControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fingerReadControl3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fingerReadControl3.ForegroundColor = -2147483630;
            this.fingerReadControl3.IndexingLevel = 0;
            this.fingerReadControl3.Location = new System.Drawing.Point(557, 3);
            this.fingerReadControl3.Name = "fingerReadControl3";
            this.fingerReadControl3.SecurityLevel404vs404 = 4;
            this.fingerReadControl3.SecurityLevel404vs9052 = 4;
            this.fingerReadControl3.SecurityLevel9052vs9052 = 4;
            this.fingerReadControl3.SelectedSerialNumber = null;
            this.fingerReadControl3.Size = new System.Drawing.Size(138, 168);
            this.fingerReadControl3.TabIndex = 3;
            this.fingerReadControl3.Tag = "3";
            this.fingerReadControl3.HaveImage += new QuaroBex.FingerReader.FingerReadControl.HaveImageEventHandler(this.fingerReadControl_HaveImage);
            this.fingerReadControl3.ScanError += new QuaroBex.FingerReader.FingerReadControl.ScanErrorEventHandler(this.fingerReadControl_ScanError);
            this.fingerReadControl3.RaiseFinger += new QuaroBex.FingerReader.FingerReadControl.RaiseFingerEventHandler(this.FireRaiseFinger);
            // 
            // fingerReadControl2
            // 
            this.fingerReadControl2.BackColor = System.Drawing.SystemColors.Control;
            this.fingerReadControl2.BackgroundColor = -2147483633;
            this.fingerReadControl2.ControlTouch = false;
            this.fingerReadControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fingerReadControl2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fingerReadControl2.ForegroundColor = -2147483630;
            this.fingerReadControl2.IndexingLevel = 0;
            this.fingerReadControl2.Location = new System.Drawing.Point(414, 3);
            this.fingerReadControl2.Name = "fingerReadControl2";
            this.fingerReadControl2.SecurityLevel404vs404 = 4;
            this.fingerReadControl2.SecurityLevel404vs9052 = 4;
            this.fingerReadControl2.SecurityLevel9052vs9052 = 4;
            this.fingerReadControl2.SelectedSerialNumber = null;
            this.fingerReadControl2.Size = new System.Drawing.Size(137, 168);
            this.fingerReadControl2.TabIndex = 2;
            this.fingerReadControl2.Tag = "2";
            this.fingerReadControl2.HaveImage += new QuaroBex.FingerReader.FingerReadControl.HaveImageEventHandler(this.fingerReadControl_HaveImage);
            this.fingerReadControl2.ScanError += new QuaroBex.FingerReader.FingerReadControl.ScanErrorEventHandler(this.fingerReadControl_ScanError);
            this.fingerReadControl2.RaiseFinger += new QuaroBex.FingerReader.FingerReadControl.RaiseFingerEventHandler(this.FireRaiseFinger);
            // 
            // pictureBoxHand
            // 
            this.pictureBoxHand.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBoxHand.BackgroundImage = QuaroBex.Enroll3Finger.Properties.Resources.hands;
            this.pictureBoxHand.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxHand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxHand.InitialImage = null;
            this.pictureBoxHand.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxHand.Name = "pictureBoxHand";
            this.pictureBoxHand.Size = new System.Drawing.Size(262, 168);
            this.pictureBoxHand.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxHand.TabIndex = 0;
            this.pictureBoxHand.TabStop = false;
            this.pictureBoxHand.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHand_MouseUp);
            // 
            // fingerReadControl1
            // 
            this.fingerReadControl1.BackColor = System.Drawing.SystemColors.Control;
            this.fingerReadControl1.BackgroundColor = -2147483633;
            this.fingerReadControl1.ControlTouch = false;
            this.fingerReadControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fingerReadControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fingerReadControl1.ForegroundColor = -2147483630;
            this.fingerReadControl1.IndexingLevel = 0;
            this.fingerReadControl1.Location = new System.Drawing.Point(271, 3);
            this.fingerReadControl1.Name = "fingerReadControl1";
            this.fingerReadControl1.SecurityLevel404vs404 = 4;
            this.fingerReadControl1.SecurityLevel404vs9052 = 4;
            this.fingerReadControl1.SecurityLevel9052vs9052 = 4;
            this.fingerReadControl1.SelectedSerialNumber = null;
            this.fingerReadControl1.Size = new System.Drawing.Size(137, 168);
            this.fingerReadControl1.TabIndex = 1;
            this.fingerReadControl1.Tag = "1";
            this.fingerReadControl1.HaveImage += new QuaroBex.FingerReader.FingerReadControl.HaveImageEventHandler(this.fingerReadControl_HaveImage);
            this.fingerReadControl1.ScanError += new QuaroBex.FingerReader.FingerReadControl.ScanErrorEventHandler(this.fingerReadControl_ScanError);
            this.fingerReadControl1.RaiseFinger += new QuaroBex.FingerReader.FingerReadControl.RaiseFingerEventHandler(this.FireRaiseFinger);
            // 
            // EnrollTemplateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EnrollTemplateControl";
            this.Size = new System.Drawing.Size(698, 174);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHand)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private QuaroBex.FingerReader.FingerReadControl fingerReadControl3;
        private QuaroBex.FingerReader.FingerReadControl fingerReadControl2;
        private System.Windows.Forms.PictureBox pictureBoxHand;
        private QuaroBex.FingerReader.FingerReadControl fingerReadControl1;
    }
}
