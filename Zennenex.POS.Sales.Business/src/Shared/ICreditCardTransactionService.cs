/*
 * Extends the generic entity contract for CreditCardTransaction with two int totals, each taking
 * has…Limit flags alongside date range values.
 */
using System;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface ICreditCardTransactionService : IEntityService<CreditCardTransaction>
    {
        int GetTotalCreditCardPayOff(bool hasDateLimit, DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Four has…Limit flags come first, then user, member, invoice id range, date range and a
        /// nullable member type id.
        /// </summary>
        int GetTotalCardCredit(bool hasUserLimit, bool hasMemberLimit, bool hasDateLimit, bool hasFactureIdLimit,
                                     int userId, int memberId, int fromFactureId, int toFactureId, DateTime fromDate,
                                     DateTime toDate, int? memberTypeId);
    }
}
