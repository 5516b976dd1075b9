/*
 * Extends the generic entity contract for BistPayBill with UpdateBillStatus over a list of bills
 * and PaidFactures taking bank and user ids.
 */
using Zennenex.POS.Model.Sales.EntityModels;
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IBistPayBillService : IEntityService<BistPayBill>
    {
        void UpdateBillStatus(List<BistPayBill> bistPayBills);
        void PaidFactures(int bankId, int userId);


    }
}
