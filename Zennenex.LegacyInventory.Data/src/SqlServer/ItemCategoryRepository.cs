/*
 * Repository for ItemCategory entities whose AddWithIdentity inserts through the context's
 * identity-insert method. It then reloads the row from ItemCategories by entity.Id and returns it,
 * or null when no row has that Id.
 */
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ItemCategoryRepository : GenericEntityRepository<ItemCategory, LegacyInventoryContext>, IItemCategoryRepository
    {
        public ItemCategory AddWithIdentity(ItemCategory entity)
        {
            using (var context = this.Context)
            {
                context.InsertItemCategoryWithIdentity(entity);
                return context.ItemCategories.Where(ic => ic.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
