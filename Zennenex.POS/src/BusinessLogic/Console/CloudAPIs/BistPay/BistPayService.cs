/*
 * Fetches bill states from the BistPay API for a date range and copies each state onto the stored
 * bill with the same bill id. It then saves those statuses and marks factures as paid, using the
 * online-pay bank and the user from the current settings. The updated bills are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.DiscountCloud.BistPayPayment;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business;

namespace Zennenex.POS.BusinessLogic.Console.CloudAPIs.BistPay
{
    public static class BistPayService
    {
        public static List<BistPayBill> GetBillsStatusAndPayFactures(DateTime startDate, DateTime endDate)
        {
            //Calling api
            var bistPayGetListResponses = BistPayPaymentWrapper.GetBillsStatus(startDate, endDate);
            // An empty API result stops the run with an exception before any database work.
            if (bistPayGetListResponses.Count == 0)
                throw new Exception("هیچ قبضی دریافت نشد");

            //Extracting IDs
            var receivedBillsStatusIds = bistPayGetListResponses.Select(i => i.billReciverId).ToList();

            //Gettings bills from DB
            var bistPayBillService = Controller.GetService<IBistPayBillService>();
            // Only bills already stored are loaded; received ids with no stored bill are ignored.
            var bistPayBills = bistPayBillService.GetMany(b => receivedBillsStatusIds.Contains(b.BillId));

            //Updating bills to current status
            foreach (var bistPayBill in bistPayBills)
            {
                // If the API sends several entries for one bill id, the first one wins.
                var firstOrDefault = bistPayGetListResponses
                    .Where(b => b.billReciverId == bistPayBill.BillId)
                    .FirstOrDefault();
                // Convert.ToByte throws if the received state does not fit in a byte.
                if (firstOrDefault != null)
                    bistPayBill.Status = Convert.ToByte(firstOrDefault.billState);
            }

            //Paying factures
            bistPayBillService.UpdateBillStatus(bistPayBills);
            // Runs after the status update and is given only a bank id and a user id, not the bill
            // list.
            bistPayBillService.PaidFactures(Services.CurrentSettings.OnlinePayBankId,
                Services.CurrentSettings.CurrentUser.UserId);
            return bistPayBills;
        }
    }
}
