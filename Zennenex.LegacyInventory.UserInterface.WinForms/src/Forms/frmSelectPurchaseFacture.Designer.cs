namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    partial class frmSelectPurchaseFacture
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lsPurchaseFactureList = new Zennenex.LegacyInventory.UserInterface.WinForms.ListViews.ucPurchaseFactureList();
            this.pnlMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 381);
            this.pnlFooter.Size = new System.Drawing.Size(918, 40);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Size = new System.Drawing.Size(918, 381);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lsPurchaseFactureList);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(918, 381);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "لیست فاکتورهای خرید";
            // 
            // lsPurchaseFactureList
            // 
            this.lsPurchaseFactureList.AllowMultiSelect = false;
            this.lsPurchaseFactureList.BackColor = System.Drawing.Color.Transparent;
            this.lsPurchaseFactureList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsPurchaseFactureList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lsPurchaseFactureList.Location = new System.Drawing.Point(3, 17);
            this.lsPurchaseFactureList.Name = "lsPurchaseFactureList";
            this.lsPurchaseFactureList.ReadOnly = true;
            this.lsPurchaseFactureList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lsPurchaseFactureList.Size = new System.Drawing.Size(912, 361);
            this.lsPurchaseFactureList.TabIndex = 0;
            // 
            // frmSelectPurchaseFacture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 443);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "frmSelectPurchaseFacture";
            this.RightToLeftLayout = true;
            this.ShowStatusbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "انتخاب فاکتور خرید";
            this.TopMost = true;
            this.pnlMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private WinForms.ListViews.ucPurchaseFactureList lsPurchaseFactureList;
    }
}
