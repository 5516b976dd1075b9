/*
 * Declares the ReceiptBill repository and adds an integer total query that takes bool flags
 * alongside a date range, a user id and a member id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Accounting.EntityModels;
using System;

namespace Zennenex.Accounting.Data.Shared
{
    public interface IReceiptBillRepository : IEntityRepository<ReceiptBill>
    {
        int GetTotalReceiptBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim, int userId,
            bool hasMemberLim, int memberId);
    }
}
