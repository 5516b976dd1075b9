using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.LORVIROComponents.BistPay
{
    /// <summary>
    /// Lists the BistPay bills with their invoice, bill id, state and issue time.
    /// </summary>
    public class OnlineBistPayShowPaidBillsfrm : Form
    {
        /// <summary>
        /// One row per bill, in list order. An empty list leaves the view empty; bills must not be
        /// null.
        /// </summary>
        public OnlineBistPayShowPaidBillsfrm(List<BistPayBill> bills)
        {
            Text = "قبوض پرداخت آنلاین";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 400);
            RightToLeft = RightToLeft.Yes;
            // Mirrors the layout so the columns run from the right, matching the right-to-left
            // text.
            RightToLeftLayout = true;
            var listViewBills = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            listViewBills.Columns.Add("فاکتور", 100);
            listViewBills.Columns.Add("شناسه قبض", 180);
            listViewBills.Columns.Add("وضعیت", 100);
            listViewBills.Columns.Add("تاریخ", 160);
            foreach (var bill in bills)
                listViewBills.Items.Add(new ListViewItem(new[] { bill.FactureId.ToString(), bill.BillId, bill.StatusName.ToString(), bill.CreatedOn.ToString() }));
            Controls.Add(listViewBills);
        }
    }
}
