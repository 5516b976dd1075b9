/*
 * Contract for item-category storage that adds an insert keeping the entity's own Id and returning
 * the stored row.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.Shared
{
    public interface IInventoryItemCategoryRepository : IEntityRepository<InventoryItemCategory>
    {
        InventoryItemCategory AddWithIdentity(InventoryItemCategory entity);
    }
}
