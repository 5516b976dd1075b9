namespace QuaroBex.FingerReader
{
    partial class FingerReadControl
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
            this.pbFingerprint = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbFingerprint)).BeginInit();
            this.SuspendLayout();
            // 
            // pbFingerprint
            // 
            this.pbFingerprint.BackColor = System.Drawing.SystemColors.Control;
            this.pbFingerprint.BackgroundImage = global::QuaroBex.FingerReader.Properties.Resources.BlankFinger;
            this.pbFingerprint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbFingerprint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbFingerprint.Location = new System.Drawing.Point(0, 0);
            this.pbFingerprint.Name = "pbFingerprint";
            this.pbFingerprint.Size = new System.Drawing.Size(144, 176);
            this.pbFingerprint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFingerprint.TabIndex = 1;
            this.pbFingerprint.TabStop = false;
            // 
            // FingerReadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbFingerprint);
            this.Name = "FingerReadControl";
            this.Size = new System.Drawing.Size(144, 176);
            ((System.ComponentModel.ISupportInitialize)(this.pbFingerprint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbFingerprint;
    }
}
