/*
 * Exposes the receipt bill total through the repository interface by passing every argument
 * unchanged to AccountingContext.GetTotalReceiptBill. The using block disposes the Context it
 * read, whether the total comes back or the call throws.
 */
using Zennenex.Accounting.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Accounting.EntityModels;
using System;

namespace Zennenex.Accounting.Data.SqlServer
{
    public class ReceiptBillRepository : GenericEntityRepository<ReceiptBill, AccountingContext>, IReceiptBillRepository
    {
        public int GetTotalReceiptBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim, int userId,
            bool hasMemberLim, int memberId)
        {
            using (var context = Context)
            {
                return context.GetTotalReceiptBill(hasDateLim, fromDate, toDate, hasUserLim, userId, hasMemberLim,
                    memberId);
            }
        }
    }
}
