/*
 * SQL Server repository for inventory items; AddWithIdentity runs the explicit-Id insert procedure
 * and returns the row read back by that Id.
 */
using System.Linq;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.SqlServer
{
    public class InventoryItemRepository : GenericEntityRepository<InventoryItem, BaseInventoryContext>, IInventoryItemRepository
    {
        public InventoryItem AddWithIdentity(InventoryItem entity)
        {
            using (var ctx = this.Context)
            {
                ctx.InsertInventoryItemWithIdentity(entity);

                // Returns null when no item with the entity's Id is found after the insert.
                return ctx.InventoryItems.Where(ii => ii.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
