using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    partial class frmGenericEntityForm<TEntity>
    {
        /// <summary>
        /// متغیر طراحی خاصي بوسله نوشتن
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.GroupBox grpOperationalButtons;
        protected System.Windows.Forms.Panel pnlCommandButtons;

        /// <summary>
        /// پاک کردن همه منابعي که در حال استفاده هستند
        /// </summary>
        /// <param name="disposing">برای حذف منابع تحت کنترل، مقدار صحیح است و در غیر اینصورت نادرست</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region کد طراحی فرم ویندوز

        /// <summary>
        /// متد مورد نیاز برای پشتیبانی از طراح . این متد را با ویرایشگر کدتغییر ندهید.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            grpOperationalButtons = new GroupBox();
            pnlCommandButtons = new Panel();
            btnOk = new Button();
            btnCancel = new Button();
            panel2 = new Panel();
            panel1.SuspendLayout();
            grpOperationalButtons.SuspendLayout();
            pnlCommandButtons.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(grpOperationalButtons);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 346);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(432, 70);
            panel1.TabIndex = 0;
            // 
            // grpOperationalButtons
            // 
            grpOperationalButtons.Controls.Add(pnlCommandButtons);
            grpOperationalButtons.Dock = DockStyle.Fill;
            grpOperationalButtons.Location = new System.Drawing.Point(0, 0);
            grpOperationalButtons.Name = "grpOperationalButtons";
            grpOperationalButtons.Size = new System.Drawing.Size(432, 70);
            grpOperationalButtons.TabIndex = 5;
            grpOperationalButtons.TabStop = false;
            // 
            // pnlCommandButtons
            // 
            pnlCommandButtons.Controls.Add(btnOk);
            pnlCommandButtons.Controls.Add(btnCancel);
            pnlCommandButtons.Dock = DockStyle.Fill;
            pnlCommandButtons.Location = new System.Drawing.Point(3, 17);
            pnlCommandButtons.Name = "pnlCommandButtons";
            pnlCommandButtons.Size = new System.Drawing.Size(426, 50);
            pnlCommandButtons.TabIndex = 5;
            // 
            // btnOk
            // 
            btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnOk.Location = new System.Drawing.Point(327, 8);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(90, 35);
            btnOk.TabIndex = 3;
            btnOk.Text = "تایید";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(231, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 35);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "انصراف";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.Transparent;
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(432, 346);
            panel2.TabIndex = 0;
            // 
            // frmGenericEntityForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(432, 416);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            Name = "frmGenericEntityForm";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            panel1.ResumeLayout(false);
            grpOperationalButtons.ResumeLayout(false);
            pnlCommandButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
