/*
 * Extends the generic ItemCategory repository with one insert call, AddWithIdentity, which returns
 * an ItemCategory.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IItemCategoryRepository : IEntityRepository<ItemCategory>
    {
        ItemCategory AddWithIdentity(ItemCategory entity);
    }
}
