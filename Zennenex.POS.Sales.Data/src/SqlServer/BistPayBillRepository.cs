/*
 * Repository for BistPayBill entities that adds two bulk operations on top of the generic ones.
 * Each operation opens the context, passes its arguments to the SalesContext method of the same
 * name, and disposes the context when the call ends.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class BistPayBillRepository : GenericEntityRepository<BistPayBill, SalesContext>,IBistPayBillRepository
    {
        public void PaidFactures(int bankId, int userId)
        {
            // The using block disposes whatever Context returns once the forwarded call finishes,
            // so nothing outlives this call.
            using (var context = Context)
            {
                context.PaidFactures(bankId,userId);
            }
        }

        public void UpdateBillStatus(List<BistPayBill> bistPayBills)
        {
            using (var context = Context)
            {
                context.UpdateBillStatus(bistPayBills);
            }
        }
    }
}
