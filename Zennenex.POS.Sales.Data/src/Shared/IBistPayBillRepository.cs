/*
 * Data-access contract for BistPayBill records. It adds a bulk status update and a payment step
 * taking a bank id and a user id to the generic entity operations.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IBistPayBillRepository : IEntityRepository<BistPayBill>
    {
        void UpdateBillStatus(List<BistPayBill> bistPayBills);
        void PaidFactures(int bankId, int userId);
    }
}
