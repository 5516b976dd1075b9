/*
 * Service for PayOffDetailCashierHistory entities with no logic of its own: the constructor hands
 * the repository to GenericEntityService, which supplies every operation the class exposes.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Services
{
    public class PayOffDetailCashierHistoryService : GenericEntityService<PayOffDetailCashierHistory, IPayOffDetailCashierHistoryRepository>, IPayOffDetailCashierHistoryService
    {
        public PayOffDetailCashierHistoryService(IPayOffDetailCashierHistoryRepository repository)
            : base(repository) { }
    }
}
