/*
 * Contract for item categories: the generic entity operations plus AddWithIdentity.
 */
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.BaseInventory.Business.Shared
{
    public interface IInventoryItemCategoryService : IEntityService<InventoryItemCategory>
    {
        InventoryItemCategory AddWithIdentity(InventoryItemCategory entity);
    }
}
