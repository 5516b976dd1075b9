namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls
{
    partial class ucPendingRequests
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPendingRequests));
            this.tblContainer = new System.Windows.Forms.TableLayoutPanel();
            this.ucEditedRequests = new Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors.ucTouchScreenPendingRequestSelector();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tblTwoFacture = new System.Windows.Forms.TableLayoutPanel();
            this.grpFactureUp = new System.Windows.Forms.GroupBox();
            this.ucPendingFactureUp = new Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls.ucPendingFacture();
            this.grpFactureDown = new System.Windows.Forms.GroupBox();
            this.ucPendingFactureDown = new Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls.ucPendingFacture();
            this.tblOneFacture = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucPendingFactureOne = new Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls.ucPendingFacture();
            this.ucAddedRequests = new Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors.ucTouchScreenPendingRequestSelector();
            this.ucDeletedRequests = new Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors.ucTouchScreenPendingRequestSelector();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAcceptRequest = new System.Windows.Forms.Button();
            this.btnRejectRequest = new System.Windows.Forms.Button();
            this.tblContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tblTwoFacture.SuspendLayout();
            this.grpFactureUp.SuspendLayout();
            this.grpFactureDown.SuspendLayout();
            this.tblOneFacture.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblContainer
            // 
            this.tblContainer.ColumnCount = 2;
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblContainer.Controls.Add(this.ucEditedRequests, 0, 3);
            this.tblContainer.Controls.Add(this.panel1, 1, 0);
            this.tblContainer.Controls.Add(this.ucAddedRequests, 0, 0);
            this.tblContainer.Controls.Add(this.ucDeletedRequests, 0, 6);
            this.tblContainer.Controls.Add(this.tableLayoutPanel2, 1, 8);
            this.tblContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContainer.Location = new System.Drawing.Point(0, 0);
            this.tblContainer.Name = "tblContainer";
            this.tblContainer.RowCount = 9;
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tblContainer.Size = new System.Drawing.Size(986, 662);
            this.tblContainer.TabIndex = 0;
            // 
            // ucEditedRequests
            // 
            this.ucEditedRequests.AllowMultiSelect = false;
            this.ucEditedRequests.AllowSelection = true;
            this.ucEditedRequests.ColumnCount = 4;
            this.ucEditedRequests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditedRequests.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ucEditedRequests.Location = new System.Drawing.Point(496, 222);
            this.ucEditedRequests.Name = "ucEditedRequests";
            this.ucEditedRequests.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.ucEditedRequests.RowCount = 3;
            this.tblContainer.SetRowSpan(this.ucEditedRequests, 3);
            this.ucEditedRequests.Size = new System.Drawing.Size(487, 213);
            this.ucEditedRequests.TabIndex = 2;
            this.ucEditedRequests.Title = "فاکتورهای تصحیح شده";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tblTwoFacture);
            this.panel1.Controls.Add(this.tblOneFacture);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.tblContainer.SetRowSpan(this.panel1, 8);
            this.panel1.Size = new System.Drawing.Size(487, 578);
            this.panel1.TabIndex = 7;
            // 
            // tblTwoFacture
            // 
            this.tblTwoFacture.ColumnCount = 1;
            this.tblTwoFacture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblTwoFacture.Controls.Add(this.grpFactureUp, 0, 0);
            this.tblTwoFacture.Controls.Add(this.grpFactureDown, 0, 1);
            this.tblTwoFacture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblTwoFacture.Location = new System.Drawing.Point(0, 0);
            this.tblTwoFacture.Name = "tblTwoFacture";
            this.tblTwoFacture.RowCount = 2;
            this.tblTwoFacture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblTwoFacture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblTwoFacture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblTwoFacture.Size = new System.Drawing.Size(487, 578);
            this.tblTwoFacture.TabIndex = 0;
            // 
            // grpFactureUp
            // 
            this.grpFactureUp.Controls.Add(this.ucPendingFactureUp);
            this.grpFactureUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFactureUp.ForeColor = System.Drawing.Color.White;
            this.grpFactureUp.Location = new System.Drawing.Point(3, 3);
            this.grpFactureUp.Name = "grpFactureUp";
            this.grpFactureUp.Size = new System.Drawing.Size(481, 283);
            this.grpFactureUp.TabIndex = 6;
            this.grpFactureUp.TabStop = false;
            this.grpFactureUp.Text = "فاکتور قبلی";
            // 
            // ucPendingFactureUp
            // 
            this.ucPendingFactureUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPendingFactureUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ucPendingFactureUp.Location = new System.Drawing.Point(3, 17);
            this.ucPendingFactureUp.Name = "ucPendingFactureUp";
            this.ucPendingFactureUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ucPendingFactureUp.Size = new System.Drawing.Size(475, 263);
            this.ucPendingFactureUp.TabIndex = 6;
            // 
            // grpFactureDown
            // 
            this.grpFactureDown.Controls.Add(this.ucPendingFactureDown);
            this.grpFactureDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFactureDown.ForeColor = System.Drawing.Color.White;
            this.grpFactureDown.Location = new System.Drawing.Point(3, 292);
            this.grpFactureDown.Name = "grpFactureDown";
            this.grpFactureDown.Size = new System.Drawing.Size(481, 283);
            this.grpFactureDown.TabIndex = 5;
            this.grpFactureDown.TabStop = false;
            this.grpFactureDown.Text = "فاکتور جدید";
            // 
            // ucPendingFactureDown
            // 
            this.ucPendingFactureDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPendingFactureDown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ucPendingFactureDown.Location = new System.Drawing.Point(3, 17);
            this.ucPendingFactureDown.Name = "ucPendingFactureDown";
            this.ucPendingFactureDown.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ucPendingFactureDown.Size = new System.Drawing.Size(475, 263);
            this.ucPendingFactureDown.TabIndex = 6;
            // 
            // tblOneFacture
            // 
            this.tblOneFacture.ColumnCount = 1;
            this.tblOneFacture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblOneFacture.Controls.Add(this.groupBox1, 0, 0);
            this.tblOneFacture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblOneFacture.Location = new System.Drawing.Point(0, 0);
            this.tblOneFacture.Name = "tblOneFacture";
            this.tblOneFacture.RowCount = 1;
            this.tblOneFacture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblOneFacture.Size = new System.Drawing.Size(487, 578);
            this.tblOneFacture.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucPendingFactureOne);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 572);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "فاکتور";
            // 
            // ucPendingFactureOne
            // 
            this.ucPendingFactureOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPendingFactureOne.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ucPendingFactureOne.Location = new System.Drawing.Point(3, 17);
            this.ucPendingFactureOne.Name = "ucPendingFactureOne";
            this.ucPendingFactureOne.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ucPendingFactureOne.Size = new System.Drawing.Size(475, 552);
            this.ucPendingFactureOne.TabIndex = 7;
            // 
            // ucAddedRequests
            // 
            this.ucAddedRequests.AllowMultiSelect = false;
            this.ucAddedRequests.AllowSelection = true;
            this.ucAddedRequests.ColumnCount = 4;
            this.ucAddedRequests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAddedRequests.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ucAddedRequests.ForeColor = System.Drawing.Color.White;
            this.ucAddedRequests.Location = new System.Drawing.Point(496, 3);
            this.ucAddedRequests.Name = "ucAddedRequests";
            this.ucAddedRequests.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.ucAddedRequests.RowCount = 3;
            this.tblContainer.SetRowSpan(this.ucAddedRequests, 3);
            this.ucAddedRequests.Size = new System.Drawing.Size(487, 213);
            this.ucAddedRequests.TabIndex = 1;
            this.ucAddedRequests.Title = "فاکتورهای جدید";
            // 
            // ucDeletedRequests
            // 
            this.ucDeletedRequests.AllowMultiSelect = false;
            this.ucDeletedRequests.AllowSelection = true;
            this.ucDeletedRequests.ColumnCount = 4;
            this.ucDeletedRequests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDeletedRequests.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ucDeletedRequests.Location = new System.Drawing.Point(496, 441);
            this.ucDeletedRequests.Name = "ucDeletedRequests";
            this.ucDeletedRequests.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.ucDeletedRequests.RowCount = 3;
            this.tblContainer.SetRowSpan(this.ucDeletedRequests, 3);
            this.ucDeletedRequests.Size = new System.Drawing.Size(487, 218);
            this.ucDeletedRequests.TabIndex = 0;
            this.ucDeletedRequests.Title = "فاکتورهای حذف شده";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 587);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(487, 72);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.groupBox2, 4);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(481, 66);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "عملیات";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.btnAcceptRequest, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRejectRequest, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(475, 46);
            this.tableLayoutPanel1.TabIndex = 29;
            // 
            // btnAcceptRequest
            // 
            this.btnAcceptRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAcceptRequest.BackColor = System.Drawing.SystemColors.Control;
            this.btnAcceptRequest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAcceptRequest.BackgroundImage")));
            this.btnAcceptRequest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAcceptRequest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAcceptRequest.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnAcceptRequest.ForeColor = System.Drawing.Color.Black;
            this.btnAcceptRequest.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAcceptRequest.Location = new System.Drawing.Point(360, 3);
            this.btnAcceptRequest.Name = "btnAcceptRequest";
            this.btnAcceptRequest.Size = new System.Drawing.Size(112, 40);
            this.btnAcceptRequest.TabIndex = 27;
            this.btnAcceptRequest.Tag = "";
            this.btnAcceptRequest.Text = "تایید درخواست";
            this.btnAcceptRequest.UseVisualStyleBackColor = false;
            this.btnAcceptRequest.Click += new System.EventHandler(this.btnAcceptRequest_Click);
            // 
            // btnRejectRequest
            // 
            this.btnRejectRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRejectRequest.BackColor = System.Drawing.SystemColors.Control;
            this.btnRejectRequest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRejectRequest.BackgroundImage")));
            this.btnRejectRequest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRejectRequest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejectRequest.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnRejectRequest.ForeColor = System.Drawing.Color.Black;
            this.btnRejectRequest.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRejectRequest.Location = new System.Drawing.Point(242, 3);
            this.btnRejectRequest.Name = "btnRejectRequest";
            this.btnRejectRequest.Size = new System.Drawing.Size(112, 40);
            this.btnRejectRequest.TabIndex = 28;
            this.btnRejectRequest.Tag = "";
            this.btnRejectRequest.Text = "برگشت درخواست";
            this.btnRejectRequest.UseVisualStyleBackColor = false;
            this.btnRejectRequest.Click += new System.EventHandler(this.btnRejectRequest_Click);
            // 
            // ucPendingRequests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblContainer);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "ucPendingRequests";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(986, 662);
            this.Load += new System.EventHandler(this.ucPendingRequests_Load);
            this.tblContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tblTwoFacture.ResumeLayout(false);
            this.grpFactureUp.ResumeLayout(false);
            this.grpFactureDown.ResumeLayout(false);
            this.tblOneFacture.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblContainer;
        private Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors.ucTouchScreenPendingRequestSelector ucEditedRequests;
        private Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors.ucTouchScreenPendingRequestSelector ucAddedRequests;
        private Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors.ucTouchScreenPendingRequestSelector ucDeletedRequests;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnRejectRequest;
        private System.Windows.Forms.Button btnAcceptRequest;
        private System.Windows.Forms.GroupBox grpFactureUp;
        private UserControls.ucPendingFacture ucPendingFactureUp;
        private System.Windows.Forms.GroupBox grpFactureDown;
        private UserControls.ucPendingFacture ucPendingFactureDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tblOneFacture;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tblTwoFacture;
        private UserControls.ucPendingFacture ucPendingFactureOne;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
