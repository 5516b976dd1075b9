/*
 * Returns a ware's available quantity in a branch by calling GetAvailableWareQuantity on the
 * context inside a using block, which disposes the context afterwards.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareTransactionRepository : GenericEntityRepository<WareTransaction, LegacyInventoryContext>, IWareTransactionRepository
    {
        public double GetAvailableQuantity(int branchId, int wareId)
        {
            using (var context = Context)
            {
                return context.GetAvailableWareQuantity(branchId, wareId);
            }
        }
    }
}
