namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls {
    partial class ucBaseGenericTouchScreenItemSelector<TEntity, TSelectableControl> {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.grpContainer = new System.Windows.Forms.GroupBox();
            this.tblContainer = new System.Windows.Forms.TableLayoutPanel();
            this.mainContainer = new System.Windows.Forms.TableLayoutPanel();
            this.btnPreviousPageHorizontal = new System.Windows.Forms.Button();
            this.btnNextPageHorizontal = new System.Windows.Forms.Button();
            this.btnNextPageVertical = new System.Windows.Forms.Button();
            this.btnPreviousPageVertical = new System.Windows.Forms.Button();
            this.grpContainer.SuspendLayout();
            this.tblContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpContainer
            // 
            this.grpContainer.BackColor = System.Drawing.Color.Transparent;
            this.grpContainer.Controls.Add(this.tblContainer);
            this.grpContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpContainer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpContainer.Location = new System.Drawing.Point(0, 0);
            this.grpContainer.Name = "grpContainer";
            this.grpContainer.Size = new System.Drawing.Size(426, 306);
            this.grpContainer.TabIndex = 0;
            this.grpContainer.TabStop = false;
            // 
            // tblContainer
            // 
            this.tblContainer.BackColor = System.Drawing.Color.Transparent;
            this.tblContainer.ColumnCount = 3;
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblContainer.Controls.Add(this.mainContainer, 1, 1);
            this.tblContainer.Controls.Add(this.btnPreviousPageHorizontal, 0, 1);
            this.tblContainer.Controls.Add(this.btnNextPageHorizontal, 2, 1);
            this.tblContainer.Controls.Add(this.btnNextPageVertical, 1, 2);
            this.tblContainer.Controls.Add(this.btnPreviousPageVertical, 1, 0);
            this.tblContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblContainer.Location = new System.Drawing.Point(3, 17);
            this.tblContainer.Name = "tblContainer";
            this.tblContainer.RowCount = 3;
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblContainer.Size = new System.Drawing.Size(420, 286);
            this.tblContainer.TabIndex = 1;
            // 
            // mainContainer
            // 
            this.mainContainer.ColumnCount = 1;
            this.mainContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContainer.Location = new System.Drawing.Point(48, 48);
            this.mainContainer.Name = "mainContainer";
            this.mainContainer.RowCount = 1;
            this.mainContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainContainer.Size = new System.Drawing.Size(324, 190);
            this.mainContainer.TabIndex = 6;
            // 
            // btnPreviousPageHorizontal
            // 
            this.btnPreviousPageHorizontal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPreviousPageHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPreviousPageHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousPageHorizontal.Location = new System.Drawing.Point(378, 48);
            this.btnPreviousPageHorizontal.Name = "btnPreviousPageHorizontal";
            this.btnPreviousPageHorizontal.Size = new System.Drawing.Size(39, 190);
            this.btnPreviousPageHorizontal.TabIndex = 3;
            this.btnPreviousPageHorizontal.Text = "<";
            this.btnPreviousPageHorizontal.UseVisualStyleBackColor = false;
            this.btnPreviousPageHorizontal.Click += new System.EventHandler(this.btnPreviousPageHorizontal_Click);
            // 
            // btnNextPageHorizontal
            // 
            this.btnNextPageHorizontal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNextPageHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNextPageHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPageHorizontal.Location = new System.Drawing.Point(3, 48);
            this.btnNextPageHorizontal.Name = "btnNextPageHorizontal";
            this.btnNextPageHorizontal.Size = new System.Drawing.Size(39, 190);
            this.btnNextPageHorizontal.TabIndex = 2;
            this.btnNextPageHorizontal.Text = ">";
            this.btnNextPageHorizontal.UseVisualStyleBackColor = false;
            this.btnNextPageHorizontal.Click += new System.EventHandler(this.btnNextPageHorizontal_Click);
            // 
            // btnNextPageVertical
            // 
            this.btnNextPageVertical.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNextPageVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNextPageVertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPageVertical.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnNextPageVertical.Location = new System.Drawing.Point(48, 244);
            this.btnNextPageVertical.Name = "btnNextPageVertical";
            this.btnNextPageVertical.Size = new System.Drawing.Size(324, 39);
            this.btnNextPageVertical.TabIndex = 1;
            this.btnNextPageVertical.Text = "ˇ";
            this.btnNextPageVertical.UseVisualStyleBackColor = false;
            this.btnNextPageVertical.Click += new System.EventHandler(this.btnNextPageVertical_Click);
            // 
            // btnPreviousPageVertical
            // 
            this.btnPreviousPageVertical.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPreviousPageVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPreviousPageVertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousPageVertical.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnPreviousPageVertical.Location = new System.Drawing.Point(48, 3);
            this.btnPreviousPageVertical.Name = "btnPreviousPageVertical";
            this.btnPreviousPageVertical.Size = new System.Drawing.Size(324, 39);
            this.btnPreviousPageVertical.TabIndex = 0;
            this.btnPreviousPageVertical.Text = "ˆ";
            this.btnPreviousPageVertical.UseVisualStyleBackColor = false;
            this.btnPreviousPageVertical.Click += new System.EventHandler(this.btnPreviousPageVertical_Click);
            // 
            // ucBaseGenericTouchScreenItemSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grpContainer);
            this.Name = "ucBaseGenericTouchScreenItemSelector";
            this.Size = new System.Drawing.Size(426, 306);
            this.Load += new System.EventHandler(this.ucBaseGenericTouchScreenItemSelector_Load);
            this.grpContainer.ResumeLayout(false);
            this.tblContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        protected System.Windows.Forms.GroupBox grpContainer;
        private System.Windows.Forms.TableLayoutPanel tblContainer;
        private System.Windows.Forms.Button btnPreviousPageVertical;
        private System.Windows.Forms.TableLayoutPanel mainContainer;
        private System.Windows.Forms.Button btnPreviousPageHorizontal;
        private System.Windows.Forms.Button btnNextPageHorizontal;
        private System.Windows.Forms.Button btnNextPageVertical;

    }
}
