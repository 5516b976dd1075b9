/*
 * Item entity service extended with AddWithIdentity, which returns an Item.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IItemService : IEntityService<Item>
    {
        Item AddWithIdentity(Item entity);
    }
}
