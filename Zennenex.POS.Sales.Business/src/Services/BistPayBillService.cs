/*
 * Adds two bill-payment operations on top of the generic entity service, each passed straight to
 * IBistPayBillRepository with no checks or changes in between.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class BistPayBillService : GenericEntityService<BistPayBill, IBistPayBillRepository>, IBistPayBillService
    {
        public BistPayBillService(IBistPayBillRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Both ids reach the repository unchanged, so the repository alone decides the effect.
        /// </summary>
        public void PaidFactures(int bankId, int userId)
        {
            _repository.PaidFactures(bankId, userId);
        }

        /// <summary>
        /// Hands the list over as it is, without copying or checking it.
        /// </summary>
        public void UpdateBillStatus(List<BistPayBill> bistPayBills)
        {
            _repository.UpdateBillStatus(bistPayBills);
        }
    }
}
