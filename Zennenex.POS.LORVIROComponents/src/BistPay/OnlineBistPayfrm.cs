using System;
using System.Drawing;
using System.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.DiscountCloud.BistPayPayment;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.LORVIROComponents.BistPay
{
    /// <summary>
    /// Issues a BistPay bill for one invoice to the member's mobile (the courier's number gets the
    /// SMS) and stores it as a BistPayBill, so the paid-bills check can settle the invoice later.
    /// </summary>
    public class OnlineBistPayfrm : Form
    {
        /// <summary>
        /// Fixed at construction; a send always issues the bill for this invoice and amount.
        /// </summary>
        private readonly int factureId, amount;
        private readonly string contactName, memberMobile, deliveryMobile;
        private readonly Label labelInfo = new Label { Location = new Point(10, 10), Size = new Size(330, 80) };
        private readonly Button buttonSend = new Button { Text = "صدور قبض", Location = new Point(10, 100) };
        private readonly Button buttonClose = new Button { Text = "بستن", DialogResult = DialogResult.Cancel, Location = new Point(265, 100) };

        public OnlineBistPayfrm(int factureId, int amount, string contactName, string memberMobile, string deliveryMobile)
        {
            this.factureId = factureId;
            this.amount = amount;
            this.contactName = contactName;
            this.memberMobile = memberMobile;
            this.deliveryMobile = deliveryMobile;
            Text = "پرداخت آنلاین";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(350, 135);
            MinimizeBox = false;
            MaximizeBox = false;
            RightToLeft = RightToLeft.Yes;
            // The label shows the member's mobile only; deliveryMobile is passed to CreateBill but
            // not shown.
            labelInfo.Text = string.Format("فاکتور {0}\nمبلغ {1}\n{2} - {3}", factureId, amount, contactName, memberMobile);
            Controls.AddRange(new Control[] { labelInfo, buttonSend, buttonClose });
            CancelButton = buttonClose;
            buttonSend.Click += buttonSend_Click;
        }

        /// <summary>
        /// The button stays disabled while the request runs, so a second click cannot issue a
        /// second bill. It is enabled again only on failure, so the cashier can retry.
        /// </summary>
        private async void buttonSend_Click(object sender, EventArgs e)
        {
            buttonSend.Enabled = false;
            var response = await new BistPayOnlinePayment().CreateBill(factureId, amount, contactName, memberMobile, deliveryMobile);
            if (!response.IsSuccessful)
            {
                labelInfo.Text = response.ErrorMessage;
                buttonSend.Enabled = true;
                return;
            }
            // The bill is stored only after a successful issue. Setting DialogResult then closes
            // the form.
            Controller.GetService<IBistPayBillService>().Add(new BistPayBill { FactureId = factureId, BillId = response.BillId, CreatedOn = DateTime.Now });
            DialogResult = DialogResult.OK;
        }
    }
}
