/*
 * Data-access contract for CreditCardTransaction entities that adds two queries returning integer
 * totals.
 */
using System;
using System.Linq.Expressions;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;


namespace Zennenex.POS.Sales.Data.Shared
{
    public interface ICreditCardTransactionRepository : IEntityRepository<CreditCardTransaction>
    {
        int GetTotalCreditCardPayOff(bool hasDateLimit, DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Each boolean flag pairs with the arguments after it in the same order: user, member,
        /// date range, facture id range. memberTypeId is nullable.
        /// </summary>
        int GetTotalCardCredit(bool hasUserLimit, bool hasMemberLimit, bool hasDateLimit,
            bool hasFactureIdLimit, int userId, int memberId, int fromFactureId,
            int toFactureId, DateTime fromDate, DateTime toDate, int? memberTypeId);
    }
}
