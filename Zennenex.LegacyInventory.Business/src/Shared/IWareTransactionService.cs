/*
 * WareTransaction entity service that reports a ware's available quantity at one branch as a
 * double.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareTransactionService : IEntityService<WareTransaction>
    {
        double GetAvailableQuantity(int branchId, int wareId);
    }
}
