/*
 * Provides credit card transaction records through the generic entity service and adds two totals.
 * The repository computes both totals, and each comes back as an int.
 */
using System;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class CreditCardTransactionService : GenericEntityService<CreditCardTransaction, ICreditCardTransactionRepository>, ICreditCardTransactionService
    {
        public CreditCardTransactionService(ICreditCardTransactionRepository repository)
            : base(repository)
        {
        }


        /// <summary>
        /// Passes all eleven arguments to the repository unchanged and in the same order, so the
        /// repository decides which filters each flag switches on and how the values combine.
        /// memberTypeId is nullable, so callers may pass null for it.
        /// </summary>
        public int GetTotalCardCredit(bool hasUserLimit, bool hasMemberLimit, bool hasDateLimit, bool hasFactureIdLimit, int userId, int memberId, int fromFactureId, int toFactureId, DateTime fromDate, DateTime toDate, int? memberTypeId)
        {
            return _repository.GetTotalCardCredit(hasUserLimit, hasMemberLimit, hasDateLimit, hasFactureIdLimit, userId, memberId, fromFactureId, toFactureId, fromDate, toDate, memberTypeId);
        }

        /// <summary>
        /// hasDateLimit says whether the date range applies; the dates are passed through
        /// regardless.
        /// </summary>
        public int GetTotalCreditCardPayOff(bool hasDateLimit, DateTime fromDate, DateTime toDate)
        {
            return _repository.GetTotalCreditCardPayOff(hasDateLimit, fromDate, toDate);
        }
    }
}
