/*
 * Contract for receipt bill operations plus an int total, with date, user and member limits each
 * switched on by its own flag.
 */
using System;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Business.Shared
{
    public interface IReceiptBillService : IEntityService<ReceiptBill>
    {
        int GetTotalReceiptBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim, int userId, bool hasMemberLim, int memberId);
    }
}
