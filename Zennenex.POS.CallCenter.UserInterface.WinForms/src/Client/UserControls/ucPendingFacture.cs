using System.Windows.Forms;
using Zennenex.POS.Model.CallCenter;
using Zennenex.Utility.Extenstion;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Client.UserControls
{
    /// <summary>
    /// Shows one pending facture: member, region, its rows and prices; null clears it.
    /// </summary>
    public class ucPendingFacture : UserControl
    {
        private PendingFacture _facture;
        private Label lblMember = new Label { Dock = DockStyle.Top };
        private Label lblRegion = new Label { Dock = DockStyle.Top };
        private Label lblPrices = new Label { Dock = DockStyle.Bottom, Height = 40 };
        private DataGridView grdContainers = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            RowHeadersVisible = false,
            AutoGenerateColumns = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };

        public ucPendingFacture()
        {
            // AutoGenerateColumns is off, so only these three columns show; each DataPropertyName
            // must match a property of the container items.
            grdContainers.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "WareName", HeaderText = "کالا" });
            grdContainers.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Quantity", HeaderText = "تعداد" });
            grdContainers.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Descriptions", HeaderText = "توضیحات" });
            // Docking is laid out from the last added control back: lblPrices takes the bottom 40
            // px, lblMember sits above lblRegion, and the grid, added first, fills what is left.
            // Changing the add order moves the labels.
            Controls.Add(grdContainers);
            Controls.Add(lblRegion);
            Controls.Add(lblMember);
            Controls.Add(lblPrices);
        }

        public PendingFacture Facture
        {
            get { return _facture; }
            set
            {
                _facture = value;
                lblMember.Text = value == null ? "" : "مشترک: " + value.Member;
                lblRegion.Text = value == null ? "" : "منطقه: " + value.Region;
                lblPrices.Text = value == null ? "" : string.Format("تخفیف: {0}   هزینه ارسال: {1}   مالیات: {2}%   جمع: {3}",
                    value.Discount.ToCommaDelimited(), value.DeliveryPaymentPrice.ToCommaDelimited(), value.TaxPercent, value.TotalPrice.ToCommaDelimited());
                grdContainers.DataSource = value == null ? null : value.FactureContainers;
            }
        }
    }
}
