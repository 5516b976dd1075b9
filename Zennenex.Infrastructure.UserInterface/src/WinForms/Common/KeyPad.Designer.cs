using Zennenex.POS.Model.ModelBase;

namespace Zennenex.Infrastructure.UserInterface.WinForms.Common
{
    partial class KeyPad
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnKey1 = new LorviroButton();
            this.btnBackspace = new LorviroButton();
            this.btnKey13 = new LorviroButton();
            this.btnKey12 = new LorviroButton();
            this.btnKey11 = new LorviroButton();
            this.btnKey10 = new LorviroButton();
            this.btnKey9 = new LorviroButton();
            this.btnKey8 = new LorviroButton();
            this.btnKey7 = new LorviroButton();
            this.btnKey6 = new LorviroButton();
            this.btnKey5 = new LorviroButton();
            this.btnKey4 = new LorviroButton();
            this.btnKey3 = new LorviroButton();
            this.btnKey2 = new LorviroButton();
            this.btnKey25 = new LorviroButton();
            this.btnKey24 = new LorviroButton();
            this.btnKey23 = new LorviroButton();
            this.btnKey22 = new LorviroButton();
            this.btnKey21 = new LorviroButton();
            this.btnKey20 = new LorviroButton();
            this.btnKey19 = new LorviroButton();
            this.btnKey18 = new LorviroButton();
            this.btnKey17 = new LorviroButton();
            this.btnKey16 = new LorviroButton();
            this.btnKey15 = new LorviroButton();
            this.btnKey14 = new LorviroButton();
            this.btnKey26 = new LorviroButton();
            this.button27 = new LorviroButton();
            this.btnKey27 = new LorviroButton();
            this.btnKey28 = new LorviroButton();
            this.btnKey29 = new LorviroButton();
            this.btnKey30 = new LorviroButton();
            this.btnKey31 = new LorviroButton();
            this.btnKey32 = new LorviroButton();
            this.btnKey33 = new LorviroButton();
            this.btnKey34 = new LorviroButton();
            this.btnKey35 = new LorviroButton();
            this.btnKey36 = new LorviroButton();
            this.btnKey37 = new LorviroButton();
            this.button39 = new LorviroButton();
            this.button40 = new LorviroButton();
            this.button41 = new LorviroButton();
            this.btnKey38 = new LorviroButton();
            this.btnKey39 = new LorviroButton();
            this.btnKey40 = new LorviroButton();
            this.btnKey41 = new LorviroButton();
            this.btnKey42 = new LorviroButton();
            this.btnKey43 = new LorviroButton();
            this.btnKey44 = new LorviroButton();
            this.btnKey45 = new LorviroButton();
            this.btnKey46 = new LorviroButton();
            this.btnKey47 = new LorviroButton();
            this.btnKey48 = new LorviroButton();
            this.button54 = new LorviroButton();
            this.button55 = new LorviroButton();
            this.button58 = new LorviroButton();
            this.button59 = new LorviroButton();
            this.btnKey49 = new LorviroButton();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnClear = new LorviroButton();
            this.btnOk = new LorviroButton();
            this.btnCancel = new LorviroButton();
            this.btnKey53 = new LorviroButton();
            this.SuspendLayout();
            // 
            // btnKey1
            // 
            this.btnKey1.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey1.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey1.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey1.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey1.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey1.ForeColor = System.Drawing.Color.White;
            this.btnKey1.Location = new System.Drawing.Point(12, 48);
            this.btnKey1.Name = "btnKey1";
            this.btnKey1.Size = new System.Drawing.Size(45, 45);
            this.btnKey1.TabIndex = 12;
            this.btnKey1.TabStop = false;
            this.btnKey1.Text = "÷";
            this.btnKey1.UseVisualStyleBackColor = false;
            this.btnKey1.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnBackspace
            // 
            this.btnBackspace.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnBackspace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBackspace.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnBackspace.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnBackspace.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnBackspace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackspace.ForeColor = System.Drawing.Color.White;
            this.btnBackspace.Location = new System.Drawing.Point(675, 48);
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Size = new System.Drawing.Size(76, 45);
            this.btnBackspace.TabIndex = 13;
            this.btnBackspace.TabStop = false;
            this.btnBackspace.Text = "bksp";
            this.btnBackspace.UseVisualStyleBackColor = false;
            this.btnBackspace.Click += new System.EventHandler(this.btnBackspace_Click);
            // 
            // btnKey13
            // 
            this.btnKey13.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey13.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey13.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey13.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey13.ForeColor = System.Drawing.Color.White;
            this.btnKey13.Location = new System.Drawing.Point(624, 48);
            this.btnKey13.Name = "btnKey13";
            this.btnKey13.Size = new System.Drawing.Size(45, 45);
            this.btnKey13.TabIndex = 14;
            this.btnKey13.TabStop = false;
            this.btnKey13.Text = "=";
            this.btnKey13.UseVisualStyleBackColor = false;
            this.btnKey13.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey12
            // 
            this.btnKey12.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey12.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey12.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey12.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey12.ForeColor = System.Drawing.Color.White;
            this.btnKey12.Location = new System.Drawing.Point(573, 48);
            this.btnKey12.Name = "btnKey12";
            this.btnKey12.Size = new System.Drawing.Size(45, 45);
            this.btnKey12.TabIndex = 15;
            this.btnKey12.TabStop = false;
            this.btnKey12.Text = "-";
            this.btnKey12.UseVisualStyleBackColor = false;
            this.btnKey12.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey11
            // 
            this.btnKey11.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey11.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey11.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey11.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey11.ForeColor = System.Drawing.Color.White;
            this.btnKey11.Location = new System.Drawing.Point(522, 48);
            this.btnKey11.Name = "btnKey11";
            this.btnKey11.Size = new System.Drawing.Size(45, 45);
            this.btnKey11.TabIndex = 16;
            this.btnKey11.TabStop = false;
            this.btnKey11.Text = "0";
            this.btnKey11.UseVisualStyleBackColor = false;
            this.btnKey11.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey10
            // 
            this.btnKey10.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey10.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey10.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey10.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey10.ForeColor = System.Drawing.Color.White;
            this.btnKey10.Location = new System.Drawing.Point(471, 48);
            this.btnKey10.Name = "btnKey10";
            this.btnKey10.Size = new System.Drawing.Size(45, 45);
            this.btnKey10.TabIndex = 17;
            this.btnKey10.TabStop = false;
            this.btnKey10.Text = "9";
            this.btnKey10.UseVisualStyleBackColor = false;
            this.btnKey10.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey9
            // 
            this.btnKey9.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey9.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey9.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey9.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey9.ForeColor = System.Drawing.Color.White;
            this.btnKey9.Location = new System.Drawing.Point(420, 48);
            this.btnKey9.Name = "btnKey9";
            this.btnKey9.Size = new System.Drawing.Size(45, 45);
            this.btnKey9.TabIndex = 18;
            this.btnKey9.TabStop = false;
            this.btnKey9.Text = "8";
            this.btnKey9.UseVisualStyleBackColor = false;
            this.btnKey9.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey8
            // 
            this.btnKey8.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey8.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey8.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey8.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey8.ForeColor = System.Drawing.Color.White;
            this.btnKey8.Location = new System.Drawing.Point(369, 48);
            this.btnKey8.Name = "btnKey8";
            this.btnKey8.Size = new System.Drawing.Size(45, 45);
            this.btnKey8.TabIndex = 19;
            this.btnKey8.TabStop = false;
            this.btnKey8.Text = "7";
            this.btnKey8.UseVisualStyleBackColor = false;
            this.btnKey8.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey7
            // 
            this.btnKey7.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey7.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey7.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey7.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey7.ForeColor = System.Drawing.Color.White;
            this.btnKey7.Location = new System.Drawing.Point(318, 48);
            this.btnKey7.Name = "btnKey7";
            this.btnKey7.Size = new System.Drawing.Size(45, 45);
            this.btnKey7.TabIndex = 20;
            this.btnKey7.TabStop = false;
            this.btnKey7.Text = "6";
            this.btnKey7.UseVisualStyleBackColor = false;
            this.btnKey7.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey6
            // 
            this.btnKey6.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey6.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey6.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey6.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey6.ForeColor = System.Drawing.Color.White;
            this.btnKey6.Location = new System.Drawing.Point(267, 48);
            this.btnKey6.Name = "btnKey6";
            this.btnKey6.Size = new System.Drawing.Size(45, 45);
            this.btnKey6.TabIndex = 21;
            this.btnKey6.TabStop = false;
            this.btnKey6.Text = "5";
            this.btnKey6.UseVisualStyleBackColor = false;
            this.btnKey6.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey5
            // 
            this.btnKey5.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey5.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey5.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey5.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey5.ForeColor = System.Drawing.Color.White;
            this.btnKey5.Location = new System.Drawing.Point(216, 48);
            this.btnKey5.Name = "btnKey5";
            this.btnKey5.Size = new System.Drawing.Size(45, 45);
            this.btnKey5.TabIndex = 22;
            this.btnKey5.TabStop = false;
            this.btnKey5.Text = "4";
            this.btnKey5.UseVisualStyleBackColor = false;
            this.btnKey5.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey4
            // 
            this.btnKey4.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey4.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey4.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey4.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey4.ForeColor = System.Drawing.Color.White;
            this.btnKey4.Location = new System.Drawing.Point(165, 48);
            this.btnKey4.Name = "btnKey4";
            this.btnKey4.Size = new System.Drawing.Size(45, 45);
            this.btnKey4.TabIndex = 23;
            this.btnKey4.TabStop = false;
            this.btnKey4.Text = "3";
            this.btnKey4.UseVisualStyleBackColor = false;
            this.btnKey4.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey3
            // 
            this.btnKey3.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey3.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey3.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey3.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey3.ForeColor = System.Drawing.Color.White;
            this.btnKey3.Location = new System.Drawing.Point(114, 48);
            this.btnKey3.Name = "btnKey3";
            this.btnKey3.Size = new System.Drawing.Size(45, 45);
            this.btnKey3.TabIndex = 24;
            this.btnKey3.TabStop = false;
            this.btnKey3.Text = "2";
            this.btnKey3.UseVisualStyleBackColor = false;
            this.btnKey3.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey2
            // 
            this.btnKey2.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey2.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey2.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey2.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey2.ForeColor = System.Drawing.Color.White;
            this.btnKey2.Location = new System.Drawing.Point(63, 48);
            this.btnKey2.Name = "btnKey2";
            this.btnKey2.Size = new System.Drawing.Size(45, 45);
            this.btnKey2.TabIndex = 25;
            this.btnKey2.TabStop = false;
            this.btnKey2.Text = "1";
            this.btnKey2.UseVisualStyleBackColor = false;
            this.btnKey2.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey25
            // 
            this.btnKey25.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey25.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey25.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey25.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey25.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey25.ForeColor = System.Drawing.Color.White;
            this.btnKey25.Location = new System.Drawing.Point(641, 99);
            this.btnKey25.Name = "btnKey25";
            this.btnKey25.Size = new System.Drawing.Size(45, 45);
            this.btnKey25.TabIndex = 26;
            this.btnKey25.TabStop = false;
            this.btnKey25.Text = "چ";
            this.btnKey25.UseVisualStyleBackColor = false;
            this.btnKey25.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey24
            // 
            this.btnKey24.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey24.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey24.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey24.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey24.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey24.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey24.ForeColor = System.Drawing.Color.White;
            this.btnKey24.Location = new System.Drawing.Point(590, 99);
            this.btnKey24.Name = "btnKey24";
            this.btnKey24.Size = new System.Drawing.Size(45, 45);
            this.btnKey24.TabIndex = 27;
            this.btnKey24.TabStop = false;
            this.btnKey24.Text = "ج";
            this.btnKey24.UseVisualStyleBackColor = false;
            this.btnKey24.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey23
            // 
            this.btnKey23.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey23.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey23.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey23.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey23.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey23.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey23.ForeColor = System.Drawing.Color.White;
            this.btnKey23.Location = new System.Drawing.Point(539, 99);
            this.btnKey23.Name = "btnKey23";
            this.btnKey23.Size = new System.Drawing.Size(45, 45);
            this.btnKey23.TabIndex = 28;
            this.btnKey23.TabStop = false;
            this.btnKey23.Text = "ح";
            this.btnKey23.UseVisualStyleBackColor = false;
            this.btnKey23.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey22
            // 
            this.btnKey22.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey22.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey22.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey22.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey22.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey22.ForeColor = System.Drawing.Color.White;
            this.btnKey22.Location = new System.Drawing.Point(488, 99);
            this.btnKey22.Name = "btnKey22";
            this.btnKey22.Size = new System.Drawing.Size(45, 45);
            this.btnKey22.TabIndex = 29;
            this.btnKey22.TabStop = false;
            this.btnKey22.Text = "خ";
            this.btnKey22.UseVisualStyleBackColor = false;
            this.btnKey22.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey21
            // 
            this.btnKey21.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey21.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey21.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey21.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey21.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey21.ForeColor = System.Drawing.Color.White;
            this.btnKey21.Location = new System.Drawing.Point(437, 99);
            this.btnKey21.Name = "btnKey21";
            this.btnKey21.Size = new System.Drawing.Size(45, 45);
            this.btnKey21.TabIndex = 30;
            this.btnKey21.TabStop = false;
            this.btnKey21.Text = "ه";
            this.btnKey21.UseVisualStyleBackColor = false;
            this.btnKey21.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey20
            // 
            this.btnKey20.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey20.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey20.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey20.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey20.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey20.ForeColor = System.Drawing.Color.White;
            this.btnKey20.Location = new System.Drawing.Point(386, 99);
            this.btnKey20.Name = "btnKey20";
            this.btnKey20.Size = new System.Drawing.Size(45, 45);
            this.btnKey20.TabIndex = 31;
            this.btnKey20.TabStop = false;
            this.btnKey20.Text = "ع";
            this.btnKey20.UseVisualStyleBackColor = false;
            this.btnKey20.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey19
            // 
            this.btnKey19.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey19.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey19.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey19.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey19.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey19.ForeColor = System.Drawing.Color.White;
            this.btnKey19.Location = new System.Drawing.Point(335, 99);
            this.btnKey19.Name = "btnKey19";
            this.btnKey19.Size = new System.Drawing.Size(45, 45);
            this.btnKey19.TabIndex = 32;
            this.btnKey19.TabStop = false;
            this.btnKey19.Text = "غ";
            this.btnKey19.UseVisualStyleBackColor = false;
            this.btnKey19.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey18
            // 
            this.btnKey18.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey18.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey18.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey18.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey18.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey18.ForeColor = System.Drawing.Color.White;
            this.btnKey18.Location = new System.Drawing.Point(284, 99);
            this.btnKey18.Name = "btnKey18";
            this.btnKey18.Size = new System.Drawing.Size(45, 45);
            this.btnKey18.TabIndex = 33;
            this.btnKey18.TabStop = false;
            this.btnKey18.Text = "ف";
            this.btnKey18.UseVisualStyleBackColor = false;
            this.btnKey18.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey17
            // 
            this.btnKey17.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey17.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey17.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey17.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey17.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey17.ForeColor = System.Drawing.Color.White;
            this.btnKey17.Location = new System.Drawing.Point(233, 99);
            this.btnKey17.Name = "btnKey17";
            this.btnKey17.Size = new System.Drawing.Size(45, 45);
            this.btnKey17.TabIndex = 34;
            this.btnKey17.TabStop = false;
            this.btnKey17.Text = "ق";
            this.btnKey17.UseVisualStyleBackColor = false;
            this.btnKey17.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey16
            // 
            this.btnKey16.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey16.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey16.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey16.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey16.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey16.ForeColor = System.Drawing.Color.White;
            this.btnKey16.Location = new System.Drawing.Point(182, 99);
            this.btnKey16.Name = "btnKey16";
            this.btnKey16.Size = new System.Drawing.Size(45, 45);
            this.btnKey16.TabIndex = 35;
            this.btnKey16.TabStop = false;
            this.btnKey16.Text = "ث";
            this.btnKey16.UseVisualStyleBackColor = false;
            this.btnKey16.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey15
            // 
            this.btnKey15.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey15.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey15.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey15.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey15.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey15.ForeColor = System.Drawing.Color.White;
            this.btnKey15.Location = new System.Drawing.Point(131, 99);
            this.btnKey15.Name = "btnKey15";
            this.btnKey15.Size = new System.Drawing.Size(45, 45);
            this.btnKey15.TabIndex = 36;
            this.btnKey15.TabStop = false;
            this.btnKey15.Text = "ص";
            this.btnKey15.UseVisualStyleBackColor = false;
            this.btnKey15.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey14
            // 
            this.btnKey14.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey14.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey14.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey14.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey14.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey14.ForeColor = System.Drawing.Color.White;
            this.btnKey14.Location = new System.Drawing.Point(80, 99);
            this.btnKey14.Name = "btnKey14";
            this.btnKey14.Size = new System.Drawing.Size(45, 45);
            this.btnKey14.TabIndex = 37;
            this.btnKey14.TabStop = false;
            this.btnKey14.Text = "ض";
            this.btnKey14.UseVisualStyleBackColor = false;
            this.btnKey14.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey26
            // 
            this.btnKey26.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey26.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey26.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey26.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey26.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey26.ForeColor = System.Drawing.Color.White;
            this.btnKey26.Location = new System.Drawing.Point(692, 99);
            this.btnKey26.Name = "btnKey26";
            this.btnKey26.Size = new System.Drawing.Size(59, 45);
            this.btnKey26.TabIndex = 38;
            this.btnKey26.TabStop = false;
            this.btnKey26.Text = "پ";
            this.btnKey26.UseVisualStyleBackColor = false;
            this.btnKey26.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // button27
            // 
            this.button27.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button27.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button27.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button27.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button27.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button27.ForeColor = System.Drawing.Color.White;
            this.button27.Location = new System.Drawing.Point(12, 99);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(62, 45);
            this.button27.TabIndex = 39;
            this.button27.TabStop = false;
            this.button27.Text = "tab";
            this.button27.UseVisualStyleBackColor = false;
            // 
            // btnKey27
            // 
            this.btnKey27.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey27.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey27.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey27.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey27.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey27.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey27.ForeColor = System.Drawing.Color.White;
            this.btnKey27.Location = new System.Drawing.Point(98, 150);
            this.btnKey27.Name = "btnKey27";
            this.btnKey27.Size = new System.Drawing.Size(45, 45);
            this.btnKey27.TabIndex = 50;
            this.btnKey27.TabStop = false;
            this.btnKey27.Text = "ش";
            this.btnKey27.UseVisualStyleBackColor = false;
            this.btnKey27.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey28
            // 
            this.btnKey28.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey28.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey28.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey28.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey28.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey28.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey28.ForeColor = System.Drawing.Color.White;
            this.btnKey28.Location = new System.Drawing.Point(149, 150);
            this.btnKey28.Name = "btnKey28";
            this.btnKey28.Size = new System.Drawing.Size(45, 45);
            this.btnKey28.TabIndex = 49;
            this.btnKey28.TabStop = false;
            this.btnKey28.Text = "س";
            this.btnKey28.UseVisualStyleBackColor = false;
            this.btnKey28.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey29
            // 
            this.btnKey29.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey29.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey29.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey29.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey29.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey29.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey29.ForeColor = System.Drawing.Color.White;
            this.btnKey29.Location = new System.Drawing.Point(200, 150);
            this.btnKey29.Name = "btnKey29";
            this.btnKey29.Size = new System.Drawing.Size(45, 45);
            this.btnKey29.TabIndex = 48;
            this.btnKey29.TabStop = false;
            this.btnKey29.Text = "ی";
            this.btnKey29.UseVisualStyleBackColor = false;
            this.btnKey29.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey30
            // 
            this.btnKey30.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey30.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey30.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey30.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey30.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey30.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey30.ForeColor = System.Drawing.Color.White;
            this.btnKey30.Location = new System.Drawing.Point(251, 150);
            this.btnKey30.Name = "btnKey30";
            this.btnKey30.Size = new System.Drawing.Size(45, 45);
            this.btnKey30.TabIndex = 47;
            this.btnKey30.TabStop = false;
            this.btnKey30.Text = "ب";
            this.btnKey30.UseVisualStyleBackColor = false;
            this.btnKey30.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey31
            // 
            this.btnKey31.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey31.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey31.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey31.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey31.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey31.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey31.ForeColor = System.Drawing.Color.White;
            this.btnKey31.Location = new System.Drawing.Point(302, 150);
            this.btnKey31.Name = "btnKey31";
            this.btnKey31.Size = new System.Drawing.Size(45, 45);
            this.btnKey31.TabIndex = 46;
            this.btnKey31.TabStop = false;
            this.btnKey31.Text = "ل";
            this.btnKey31.UseVisualStyleBackColor = false;
            this.btnKey31.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey32
            // 
            this.btnKey32.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey32.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey32.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey32.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey32.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey32.ForeColor = System.Drawing.Color.White;
            this.btnKey32.Location = new System.Drawing.Point(353, 150);
            this.btnKey32.Name = "btnKey32";
            this.btnKey32.Size = new System.Drawing.Size(45, 45);
            this.btnKey32.TabIndex = 45;
            this.btnKey32.TabStop = false;
            this.btnKey32.Text = "ا";
            this.btnKey32.UseVisualStyleBackColor = false;
            this.btnKey32.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey33
            // 
            this.btnKey33.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey33.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey33.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey33.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey33.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey33.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey33.ForeColor = System.Drawing.Color.White;
            this.btnKey33.Location = new System.Drawing.Point(404, 150);
            this.btnKey33.Name = "btnKey33";
            this.btnKey33.Size = new System.Drawing.Size(45, 45);
            this.btnKey33.TabIndex = 44;
            this.btnKey33.TabStop = false;
            this.btnKey33.Text = "ت";
            this.btnKey33.UseVisualStyleBackColor = false;
            this.btnKey33.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey34
            // 
            this.btnKey34.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey34.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey34.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey34.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey34.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey34.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey34.ForeColor = System.Drawing.Color.White;
            this.btnKey34.Location = new System.Drawing.Point(455, 150);
            this.btnKey34.Name = "btnKey34";
            this.btnKey34.Size = new System.Drawing.Size(45, 45);
            this.btnKey34.TabIndex = 43;
            this.btnKey34.TabStop = false;
            this.btnKey34.Text = "ن";
            this.btnKey34.UseVisualStyleBackColor = false;
            this.btnKey34.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey35
            // 
            this.btnKey35.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey35.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey35.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey35.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey35.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey35.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey35.ForeColor = System.Drawing.Color.White;
            this.btnKey35.Location = new System.Drawing.Point(506, 150);
            this.btnKey35.Name = "btnKey35";
            this.btnKey35.Size = new System.Drawing.Size(45, 45);
            this.btnKey35.TabIndex = 42;
            this.btnKey35.TabStop = false;
            this.btnKey35.Text = "م";
            this.btnKey35.UseVisualStyleBackColor = false;
            this.btnKey35.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey36
            // 
            this.btnKey36.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey36.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey36.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey36.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey36.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey36.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey36.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey36.ForeColor = System.Drawing.Color.White;
            this.btnKey36.Location = new System.Drawing.Point(557, 150);
            this.btnKey36.Name = "btnKey36";
            this.btnKey36.Size = new System.Drawing.Size(45, 45);
            this.btnKey36.TabIndex = 41;
            this.btnKey36.TabStop = false;
            this.btnKey36.Text = "ک";
            this.btnKey36.UseVisualStyleBackColor = false;
            this.btnKey36.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey37
            // 
            this.btnKey37.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey37.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey37.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey37.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey37.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey37.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey37.ForeColor = System.Drawing.Color.White;
            this.btnKey37.Location = new System.Drawing.Point(608, 150);
            this.btnKey37.Name = "btnKey37";
            this.btnKey37.Size = new System.Drawing.Size(45, 45);
            this.btnKey37.TabIndex = 40;
            this.btnKey37.TabStop = false;
            this.btnKey37.Text = "گ";
            this.btnKey37.UseVisualStyleBackColor = false;
            this.btnKey37.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // button39
            // 
            this.button39.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button39.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button39.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button39.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button39.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button39.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button39.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.button39.ForeColor = System.Drawing.Color.White;
            this.button39.Location = new System.Drawing.Point(659, 150);
            this.button39.Name = "button39";
            this.button39.Size = new System.Drawing.Size(92, 45);
            this.button39.TabIndex = 51;
            this.button39.TabStop = false;
            this.button39.Text = "ent";
            this.button39.UseVisualStyleBackColor = false;
            // 
            // button40
            // 
            this.button40.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button40.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button40.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button40.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button40.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button40.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button40.ForeColor = System.Drawing.Color.White;
            this.button40.Location = new System.Drawing.Point(12, 150);
            this.button40.Name = "button40";
            this.button40.Size = new System.Drawing.Size(80, 45);
            this.button40.TabIndex = 52;
            this.button40.TabStop = false;
            this.button40.Text = "lock";
            this.button40.UseVisualStyleBackColor = false;
            // 
            // button41
            // 
            this.button41.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button41.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button41.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button41.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button41.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button41.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button41.ForeColor = System.Drawing.Color.White;
            this.button41.Location = new System.Drawing.Point(12, 201);
            this.button41.Name = "button41";
            this.button41.Size = new System.Drawing.Size(96, 45);
            this.button41.TabIndex = 63;
            this.button41.TabStop = false;
            this.button41.Text = "shift";
            this.button41.UseVisualStyleBackColor = false;
            // 
            // btnKey38
            // 
            this.btnKey38.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey38.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey38.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey38.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey38.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey38.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey38.ForeColor = System.Drawing.Color.White;
            this.btnKey38.Location = new System.Drawing.Point(114, 201);
            this.btnKey38.Name = "btnKey38";
            this.btnKey38.Size = new System.Drawing.Size(45, 45);
            this.btnKey38.TabIndex = 62;
            this.btnKey38.TabStop = false;
            this.btnKey38.Text = "ظ";
            this.btnKey38.UseVisualStyleBackColor = false;
            this.btnKey38.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey39
            // 
            this.btnKey39.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey39.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey39.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey39.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey39.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey39.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey39.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey39.ForeColor = System.Drawing.Color.White;
            this.btnKey39.Location = new System.Drawing.Point(165, 201);
            this.btnKey39.Name = "btnKey39";
            this.btnKey39.Size = new System.Drawing.Size(45, 45);
            this.btnKey39.TabIndex = 61;
            this.btnKey39.TabStop = false;
            this.btnKey39.Text = "ط";
            this.btnKey39.UseVisualStyleBackColor = false;
            this.btnKey39.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey40
            // 
            this.btnKey40.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey40.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey40.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey40.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey40.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey40.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey40.ForeColor = System.Drawing.Color.White;
            this.btnKey40.Location = new System.Drawing.Point(216, 201);
            this.btnKey40.Name = "btnKey40";
            this.btnKey40.Size = new System.Drawing.Size(45, 45);
            this.btnKey40.TabIndex = 60;
            this.btnKey40.TabStop = false;
            this.btnKey40.Text = "ز";
            this.btnKey40.UseVisualStyleBackColor = false;
            this.btnKey40.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey41
            // 
            this.btnKey41.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey41.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey41.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey41.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey41.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey41.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey41.ForeColor = System.Drawing.Color.White;
            this.btnKey41.Location = new System.Drawing.Point(267, 201);
            this.btnKey41.Name = "btnKey41";
            this.btnKey41.Size = new System.Drawing.Size(45, 45);
            this.btnKey41.TabIndex = 59;
            this.btnKey41.TabStop = false;
            this.btnKey41.Text = "ر";
            this.btnKey41.UseVisualStyleBackColor = false;
            this.btnKey41.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey42
            // 
            this.btnKey42.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey42.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey42.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey42.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey42.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey42.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey42.ForeColor = System.Drawing.Color.White;
            this.btnKey42.Location = new System.Drawing.Point(318, 201);
            this.btnKey42.Name = "btnKey42";
            this.btnKey42.Size = new System.Drawing.Size(45, 45);
            this.btnKey42.TabIndex = 58;
            this.btnKey42.TabStop = false;
            this.btnKey42.Text = "ذ";
            this.btnKey42.UseVisualStyleBackColor = false;
            this.btnKey42.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey43
            // 
            this.btnKey43.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey43.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey43.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey43.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey43.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey43.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey43.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey43.ForeColor = System.Drawing.Color.White;
            this.btnKey43.Location = new System.Drawing.Point(369, 201);
            this.btnKey43.Name = "btnKey43";
            this.btnKey43.Size = new System.Drawing.Size(45, 45);
            this.btnKey43.TabIndex = 57;
            this.btnKey43.TabStop = false;
            this.btnKey43.Text = "د";
            this.btnKey43.UseVisualStyleBackColor = false;
            this.btnKey43.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey44
            // 
            this.btnKey44.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey44.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey44.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey44.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey44.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey44.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey44.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey44.ForeColor = System.Drawing.Color.White;
            this.btnKey44.Location = new System.Drawing.Point(420, 201);
            this.btnKey44.Name = "btnKey44";
            this.btnKey44.Size = new System.Drawing.Size(45, 45);
            this.btnKey44.TabIndex = 56;
            this.btnKey44.TabStop = false;
            this.btnKey44.Text = "ئ";
            this.btnKey44.UseVisualStyleBackColor = false;
            this.btnKey44.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey45
            // 
            this.btnKey45.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey45.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey45.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey45.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey45.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey45.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey45.ForeColor = System.Drawing.Color.White;
            this.btnKey45.Location = new System.Drawing.Point(471, 201);
            this.btnKey45.Name = "btnKey45";
            this.btnKey45.Size = new System.Drawing.Size(45, 45);
            this.btnKey45.TabIndex = 55;
            this.btnKey45.TabStop = false;
            this.btnKey45.Text = "و";
            this.btnKey45.UseVisualStyleBackColor = false;
            this.btnKey45.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey46
            // 
            this.btnKey46.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey46.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey46.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey46.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey46.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey46.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey46.ForeColor = System.Drawing.Color.White;
            this.btnKey46.Location = new System.Drawing.Point(522, 201);
            this.btnKey46.Name = "btnKey46";
            this.btnKey46.Size = new System.Drawing.Size(45, 45);
            this.btnKey46.TabIndex = 54;
            this.btnKey46.TabStop = false;
            this.btnKey46.Text = ".";
            this.btnKey46.UseVisualStyleBackColor = false;
            this.btnKey46.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey47
            // 
            this.btnKey47.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey47.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey47.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey47.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey47.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey47.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey47.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey47.ForeColor = System.Drawing.Color.White;
            this.btnKey47.Location = new System.Drawing.Point(573, 201);
            this.btnKey47.Name = "btnKey47";
            this.btnKey47.Size = new System.Drawing.Size(45, 45);
            this.btnKey47.TabIndex = 53;
            this.btnKey47.TabStop = false;
            this.btnKey47.Text = "/";
            this.btnKey47.UseVisualStyleBackColor = false;
            this.btnKey47.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnKey48
            // 
            this.btnKey48.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey48.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey48.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey48.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey48.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey48.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey48.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey48.ForeColor = System.Drawing.Color.White;
            this.btnKey48.Location = new System.Drawing.Point(624, 201);
            this.btnKey48.Name = "btnKey48";
            this.btnKey48.Size = new System.Drawing.Size(45, 45);
            this.btnKey48.TabIndex = 64;
            this.btnKey48.TabStop = false;
            this.btnKey48.Text = "ژ";
            this.btnKey48.UseVisualStyleBackColor = false;
            this.btnKey48.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // button54
            // 
            this.button54.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button54.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button54.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button54.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button54.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button54.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button54.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button54.ForeColor = System.Drawing.Color.White;
            this.button54.Location = new System.Drawing.Point(12, 252);
            this.button54.Name = "button54";
            this.button54.Size = new System.Drawing.Size(62, 45);
            this.button54.TabIndex = 66;
            this.button54.TabStop = false;
            this.button54.Text = "ctrl";
            this.button54.UseVisualStyleBackColor = false;
            // 
            // button55
            // 
            this.button55.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button55.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button55.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button55.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button55.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button55.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button55.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button55.ForeColor = System.Drawing.Color.White;
            this.button55.Location = new System.Drawing.Point(131, 252);
            this.button55.Name = "button55";
            this.button55.Size = new System.Drawing.Size(62, 45);
            this.button55.TabIndex = 67;
            this.button55.TabStop = false;
            this.button55.Text = "alt";
            this.button55.UseVisualStyleBackColor = false;
            // 
            // button58
            // 
            this.button58.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button58.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button58.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button58.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button58.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button58.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button58.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button58.ForeColor = System.Drawing.Color.White;
            this.button58.Location = new System.Drawing.Point(519, 252);
            this.button58.Name = "button58";
            this.button58.Size = new System.Drawing.Size(62, 45);
            this.button58.TabIndex = 70;
            this.button58.TabStop = false;
            this.button58.Text = "alt";
            this.button58.UseVisualStyleBackColor = false;
            // 
            // button59
            // 
            this.button59.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.button59.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button59.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.button59.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.button59.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.button59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button59.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button59.ForeColor = System.Drawing.Color.White;
            this.button59.Location = new System.Drawing.Point(689, 252);
            this.button59.Name = "button59";
            this.button59.Size = new System.Drawing.Size(62, 45);
            this.button59.TabIndex = 69;
            this.button59.TabStop = false;
            this.button59.Text = "ctrl";
            this.button59.UseVisualStyleBackColor = false;
            // 
            // btnKey49
            // 
            this.btnKey49.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey49.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey49.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey49.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey49.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey49.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey49.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnKey49.ForeColor = System.Drawing.Color.White;
            this.btnKey49.Location = new System.Drawing.Point(199, 252);
            this.btnKey49.Name = "btnKey49";
            this.btnKey49.Size = new System.Drawing.Size(314, 45);
            this.btnKey49.TabIndex = 73;
            this.btnKey49.TabStop = false;
            this.btnKey49.Text = " ";
            this.btnKey49.UseVisualStyleBackColor = false;
            this.btnKey49.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // txtText
            // 
            this.txtText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtText.Location = new System.Drawing.Point(12, 13);
            this.txtText.Name = "txtText";
            this.txtText.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtText.Size = new System.Drawing.Size(657, 29);
            this.txtText.TabIndex = 0;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            this.txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClear.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnClear.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnClear.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.Location = new System.Drawing.Point(675, 13);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(76, 29);
            this.btnClear.TabIndex = 75;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clr";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(69, 151, 179);
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.LorviroButtonCategory = LorviroButtonCategory.Primary;
            this.btnOk.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnOk.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("B Nazanin", 12F, System.Drawing.FontStyle.Bold);
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(519, 303);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(232, 45);
            this.btnOk.TabIndex = 76;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "تایید";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(69, 151, 179);
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.LorviroButtonCategory = LorviroButtonCategory.Primary;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("B Nazanin", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(13, 303);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(232, 45);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnKey53
            // 
            this.btnKey53.BackColor = System.Drawing.Color.FromArgb(60, 98, 117);
            this.btnKey53.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnKey53.LorviroButtonCategory = LorviroButtonCategory.Normal;
            this.btnKey53.Direction = System.Drawing.StringFormatFlags.DirectionRightToLeft;
            this.btnKey53.DisabledForeColor = System.Drawing.Color.FromArgb(146, 173, 182);
            this.btnKey53.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKey53.Font = new System.Drawing.Font("B Titr", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnKey53.ForeColor = System.Drawing.Color.White;
            this.btnKey53.Location = new System.Drawing.Point(675, 201);
            this.btnKey53.Name = "btnKey53";
            this.btnKey53.Size = new System.Drawing.Size(76, 45);
            this.btnKey53.TabIndex = 64;
            this.btnKey53.TabStop = false;
            this.btnKey53.Text = "آ";
            this.btnKey53.UseVisualStyleBackColor = false;
            this.btnKey53.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // KeyPad
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(763, 363);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnKey49);
            this.Controls.Add(this.button58);
            this.Controls.Add(this.button59);
            this.Controls.Add(this.button55);
            this.Controls.Add(this.button54);
            this.Controls.Add(this.btnKey53);
            this.Controls.Add(this.btnKey48);
            this.Controls.Add(this.button41);
            this.Controls.Add(this.btnKey38);
            this.Controls.Add(this.btnKey39);
            this.Controls.Add(this.btnKey40);
            this.Controls.Add(this.btnKey41);
            this.Controls.Add(this.btnKey42);
            this.Controls.Add(this.btnKey43);
            this.Controls.Add(this.btnKey44);
            this.Controls.Add(this.btnKey45);
            this.Controls.Add(this.btnKey46);
            this.Controls.Add(this.btnKey47);
            this.Controls.Add(this.button40);
            this.Controls.Add(this.button39);
            this.Controls.Add(this.btnKey27);
            this.Controls.Add(this.btnKey28);
            this.Controls.Add(this.btnKey29);
            this.Controls.Add(this.btnKey30);
            this.Controls.Add(this.btnKey31);
            this.Controls.Add(this.btnKey32);
            this.Controls.Add(this.btnKey33);
            this.Controls.Add(this.btnKey34);
            this.Controls.Add(this.btnKey35);
            this.Controls.Add(this.btnKey36);
            this.Controls.Add(this.btnKey37);
            this.Controls.Add(this.button27);
            this.Controls.Add(this.btnKey26);
            this.Controls.Add(this.btnKey14);
            this.Controls.Add(this.btnKey15);
            this.Controls.Add(this.btnKey16);
            this.Controls.Add(this.btnKey17);
            this.Controls.Add(this.btnKey18);
            this.Controls.Add(this.btnKey19);
            this.Controls.Add(this.btnKey20);
            this.Controls.Add(this.btnKey21);
            this.Controls.Add(this.btnKey22);
            this.Controls.Add(this.btnKey23);
            this.Controls.Add(this.btnKey24);
            this.Controls.Add(this.btnKey25);
            this.Controls.Add(this.btnKey2);
            this.Controls.Add(this.btnKey3);
            this.Controls.Add(this.btnKey4);
            this.Controls.Add(this.btnKey5);
            this.Controls.Add(this.btnKey6);
            this.Controls.Add(this.btnKey7);
            this.Controls.Add(this.btnKey8);
            this.Controls.Add(this.btnKey9);
            this.Controls.Add(this.btnKey10);
            this.Controls.Add(this.btnKey11);
            this.Controls.Add(this.btnKey12);
            this.Controls.Add(this.btnKey13);
            this.Controls.Add(this.btnBackspace);
            this.Controls.Add(this.btnKey1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyPad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "صفحه کلید";
            this.Load += new System.EventHandler(this.KeyPad_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LorviroButton btnKey1;
        private LorviroButton btnBackspace;
        private LorviroButton btnKey13;
        private LorviroButton btnKey12;
        private LorviroButton btnKey11;
        private LorviroButton btnKey10;
        private LorviroButton btnKey9;
        private LorviroButton btnKey8;
        private LorviroButton btnKey7;
        private LorviroButton btnKey6;
        private LorviroButton btnKey5;
        private LorviroButton btnKey4;
        private LorviroButton btnKey3;
        private LorviroButton btnKey2;
        private LorviroButton btnKey25;
        private LorviroButton btnKey24;
        private LorviroButton btnKey23;
        private LorviroButton btnKey22;
        private LorviroButton btnKey21;
        private LorviroButton btnKey20;
        private LorviroButton btnKey19;
        private LorviroButton btnKey18;
        private LorviroButton btnKey17;
        private LorviroButton btnKey16;
        private LorviroButton btnKey15;
        private LorviroButton btnKey14;
        private LorviroButton btnKey26;
        private LorviroButton button27;
        private LorviroButton btnKey27;
        private LorviroButton btnKey28;
        private LorviroButton btnKey29;
        private LorviroButton btnKey30;
        private LorviroButton btnKey31;
        private LorviroButton btnKey32;
        private LorviroButton btnKey33;
        private LorviroButton btnKey34;
        private LorviroButton btnKey35;
        private LorviroButton btnKey36;
        private LorviroButton btnKey37;
        private LorviroButton button39;
        private LorviroButton button40;
        private LorviroButton button41;
        private LorviroButton btnKey38;
        private LorviroButton btnKey39;
        private LorviroButton btnKey40;
        private LorviroButton btnKey41;
        private LorviroButton btnKey42;
        private LorviroButton btnKey43;
        private LorviroButton btnKey44;
        private LorviroButton btnKey45;
        private LorviroButton btnKey46;
        private LorviroButton btnKey47;
        private LorviroButton btnKey48;
        private LorviroButton button54;
        private LorviroButton button55;
        private LorviroButton button58;
        private LorviroButton button59;
        private LorviroButton btnKey49;
        private System.Windows.Forms.TextBox txtText;
        private LorviroButton btnClear;
        private LorviroButton btnOk;
        private LorviroButton btnCancel;
        private LorviroButton btnKey53;
    }
}
