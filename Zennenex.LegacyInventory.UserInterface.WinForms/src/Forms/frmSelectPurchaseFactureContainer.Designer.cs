namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    partial class frmSelectPurchaseFactureContainer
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
            this.lsPurchaseFactureContainerList = new Zennenex.LegacyInventory.UserInterface.WinForms.ListViews.ucPurchaseFactureContainerList();
            this.pnlMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 393);
            this.pnlFooter.Size = new System.Drawing.Size(829, 40);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Size = new System.Drawing.Size(829, 393);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lsPurchaseFactureContainerList);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(829, 393);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "اقلام فاکتور خرید";
            // 
            // lsPurchaseFactureContainerList
            // 
            this.lsPurchaseFactureContainerList.AllowMultiSelect = true;
            this.lsPurchaseFactureContainerList.BackColor = System.Drawing.Color.Transparent;
            this.lsPurchaseFactureContainerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsPurchaseFactureContainerList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lsPurchaseFactureContainerList.Location = new System.Drawing.Point(3, 17);
            this.lsPurchaseFactureContainerList.Name = "lsPurchaseFactureContainerList";
            this.lsPurchaseFactureContainerList.ReadOnly = true;
            this.lsPurchaseFactureContainerList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lsPurchaseFactureContainerList.Size = new System.Drawing.Size(823, 373);
            this.lsPurchaseFactureContainerList.TabIndex = 0;
            // 
            // frmSelectPurchaseFactureContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 455);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "frmSelectPurchaseFactureContainer";
            this.RightToLeftLayout = true;
            this.ShowStatusbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "انتخاب اقلام فاکتور برگشت از خرید";
            this.pnlMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private WinForms.ListViews.ucPurchaseFactureContainerList lsPurchaseFactureContainerList;

    }
}
