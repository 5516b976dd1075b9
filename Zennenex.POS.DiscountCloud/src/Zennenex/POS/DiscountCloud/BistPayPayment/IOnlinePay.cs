/*
 * Contract for an online bill payment service: creating a bill asynchronously for a factureId and
 * integer amount, and listing payment statuses between two dates.
 */
using Zennenex.POS.Model.Sales.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zennenex.POS.DiscountCloud.BistPayPayment
{
    public interface IOnlinePay
    {
        Task<CreateBillRespose> CreateBill(int factureId, int amount, string contactName, string memberMobile,
            string deliveryMobile);

        List<OnlinePayGetPaymentStatus> GetBillsStatus(DateTime startDate, DateTime endDate);

    }
}
