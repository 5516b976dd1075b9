/*
 * Repository for CreditCardTransaction entities that adds two integer totals. Each total opens the
 * context, forwards every argument unchanged to the SalesContext method of the same name, and
 * disposes the context once the value is returned.
 */
using System;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class CreditCardTransactionRepository : GenericEntityRepository<CreditCardTransaction, SalesContext>, ICreditCardTransactionRepository
    {
        /// <summary>
        /// Each has*Limit flag is paired with the values it names (user with userId, member with
        /// memberId, date with fromDate and toDate, facture with the id range), and all eleven
        /// values, including the nullable memberTypeId, reach the context unchanged.
        /// </summary>
        public int GetTotalCardCredit(bool hasUserLimit, bool hasMemberLimit, bool hasDateLimit,bool hasFactureIdLimit, int userId, int memberId, int fromFactureId, int toFactureId, DateTime fromDate, DateTime toDate, int? memberTypeId)
        {
            using (var context = Context)
            {
                return context.GetTotalCardCredit(hasUserLimit, hasMemberLimit, hasDateLimit, hasFactureIdLimit,
                    userId, memberId, fromFactureId, toFactureId, fromDate, toDate, memberTypeId);
            }
        }

        /// <summary>
        /// hasDateLimit says whether fromDate and toDate are applied to the total.
        /// </summary>
        public int GetTotalCreditCardPayOff(bool hasDateLimit, DateTime fromDate, DateTime toDate)
        {
            using (var context = Context)
            {
                return context.GetTotalCreditCardPayOff(hasDateLimit, fromDate, toDate);
            }
        }
    }
}
