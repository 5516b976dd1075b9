/*
 * ItemCategory entity service extended with AddWithIdentity, which returns an ItemCategory.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IItemCategoryService : IEntityService<ItemCategory>
    {
        ItemCategory AddWithIdentity(ItemCategory entity);
    }
}
