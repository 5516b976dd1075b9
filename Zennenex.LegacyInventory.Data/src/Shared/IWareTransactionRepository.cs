/*
 * WareTransaction repository contract that adds one call returning, as a double, the available
 * quantity of a ware in a branch.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IWareTransactionRepository : IEntityRepository<WareTransaction>
    {
        double GetAvailableQuantity(int branchId, int wareId);
    }
}
