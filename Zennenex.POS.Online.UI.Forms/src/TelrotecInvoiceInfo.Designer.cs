using System.Windows.Forms;
using Telerik.WinControls.UI;
using Zennenex.POS.Delivery.UserInterface.WinForms.ComboBoxSelectors;

namespace Zennenex.POS.Online.UI.Forms
{
    partial class TelrotecInvoiceInfo
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.btnAccept = new RadButton();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblPreparationTime = new Label();
            this.label4 = new Label();
            this.txtDeliverPrice = new TextBox();
            this.regionComboBoxSelector1 = new RegionComboBoxSelector();
            this.nudDeliverTime = new NumericUpDown { Maximum = 1000 };
            this.nudPreparationTime = new NumericUpDown { Maximum = 1000 };
            this.lblDeltaDeliver = new Label();

            this.label1.Text = "منطقه";
            this.label2.Text = "هزینه حمل";
            this.label4.Text = "زمان ارسال";
            this.lblPreparationTime.Text = "زمان آماده سازی";
            this.btnAccept.Text = "تایید";
            this.btnAccept.Dock = DockStyle.Fill;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);

            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.regionComboBoxSelector1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDeliverPrice, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDeltaDeliver, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.nudDeliverTime, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPreparationTime, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.nudPreparationTime, 1, 3);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Height = 40;
            this.panel1.Controls.Add(this.btnAccept);

            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.TelrotecInvoiceInfo_Load);
        }
    }
}
