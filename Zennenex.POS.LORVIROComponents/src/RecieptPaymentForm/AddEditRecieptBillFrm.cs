using System;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.POS.LORVIROComponents.RecieptPaymentForm
{
    /// <summary>
    /// Receives cash from the payer account into the receiver account (a receipt bill).
    /// </summary>
    public class AddEditRecieptBillFrm : AccountBillFrm
    {
        public AddEditRecieptBillFrm() : base("سند دریافت")
        {
        }

        protected override void SaveBill(int payerAccountId, int recieverAccountId, int userId, int financialYearId)
        {
            // Unlike the payment bill, no saved flag, saver or save date is set, and nothing
            // records that the bill was stored.
            Controller.GetService<IReceiptBillService>().Add(new ReceiptBill
            {
                FinancialId = financialYearId,
                OwnerId = userId,
                Date = DateTime.Now,
                PayerAccountId = payerAccountId,
                ReceiverId = recieverAccountId,
                CashPrice = CashPrice,
                Description = textBoxDescription.Text
            });
        }
    }
}
