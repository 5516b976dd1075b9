using System;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.POS.LORVIROComponents.RecieptPaymentForm
{
    /// <summary>
    /// Pays cash from the payer account to the receiver account (a payment bill). With
    /// SaveOnSaveButton the bill is stored as saved (final) at once.
    /// </summary>
    public class AddEditPaymentBillFrm : AccountBillFrm
    {
        /// <summary>
        /// Outgoing cheques of the bill; this form pays cash only.
        /// </summary>
        public long _outGoingChecksPrice;

        public AddEditPaymentBillFrm() : base("سند پرداخت")
        {
        }

        public string PaymentBillDescription
        {
            get { return textBoxDescription.Text; }
            set { textBoxDescription.Text = value; }
        }

        public bool SaveOnSaveButton { get; set; }

        public bool IsReceiptBillSaved { get; private set; }

        protected override void SaveBill(int payerAccountId, int recieverAccountId, int userId, int financialYearId)
        {
            Controller.GetService<IPaymentBillService>().Add(new PaymentBill
            {
                FinancialId = financialYearId,
                OwnerId = userId,
                Date = DateTime.Now,
                PayerAccountId = payerAccountId,
                ReceiveAccountId = recieverAccountId,
                CashPrice = CashPrice,
                Description = PaymentBillDescription,
                IsSaved = SaveOnSaveButton,
                SaverId = SaveOnSaveButton ? userId : (int?)null,
                SaveDate = SaveOnSaveButton ? DateTime.Now : (DateTime?)null
            });
            IsReceiptBillSaved = true;
        }
    }
}
