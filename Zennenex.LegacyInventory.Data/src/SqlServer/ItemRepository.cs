/*
 * Repository for Item entities whose AddWithIdentity inserts through the context's identity-insert
 * method. It then reads back the Items row whose Id equals entity.Id and returns it, or null if
 * none matches.
 */
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ItemRepository : GenericEntityRepository<Item, LegacyInventoryContext>, IItemRepository
    {
        public Item AddWithIdentity(Item entity)
        {
            using (var context = this.Context)
            {
                context.InsertItemWithIdentity(entity);
                return context.Items.Where(i => i.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
