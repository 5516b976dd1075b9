/*
 * Wraps the ware-transaction repository. Generic entity operations come from GenericEntityService,
 * and GetAvailableQuantity passes the branch and ware ids unchanged and returns the repository's
 * quantity as a double.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;
using System.Linq.Expressions;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareTransactionService : GenericEntityService<WareTransaction, IWareTransactionRepository>, IWareTransactionService
    {
        public WareTransactionService(IWareTransactionRepository repository)
            : base(repository)
        {
        }

        public double GetAvailableQuantity(int branchId, int wareId)
        {
            return _repository.GetAvailableQuantity(branchId, wareId);
        }
    }
}
