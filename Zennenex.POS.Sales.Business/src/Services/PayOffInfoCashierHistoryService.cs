/*
 * Service for PayOffInfoCashierHistory entities that consists only of a constructor passing the
 * injected repository to GenericEntityService, so its behaviour is that of the base.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class PayOffInfoCashierHistoryService : GenericEntityService<PayOffInfoCashierHistory, IPayOffInfoCashierHistoryRepository>, IPayOffInfoCashierHistoryService
    {
        public PayOffInfoCashierHistoryService(IPayOffInfoCashierHistoryRepository repository)
            : base(repository) { }
    }
}
