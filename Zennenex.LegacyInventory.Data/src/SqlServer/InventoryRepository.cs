/*
 * Repository for Inventory entities whose AddWithIdentity inserts through the context's
 * identity-insert method. It then queries Inventories for the row whose Id equals entity.Id and
 * returns that row, or null if none matches.
 */
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class InventoryRepository : GenericEntityRepository<Inventory, LegacyInventoryContext>, IInventoryRepository
    {
        public Inventory AddWithIdentity(Inventory entity)
        {
            using (var context = this.Context)
            {
                context.InsertInventoryWithIdentity(entity);
                return context.Inventories.Where(i => i.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
