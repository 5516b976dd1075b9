/*
 * Contract for inventory items: the generic entity operations plus AddWithIdentity.
 */
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.BaseInventory.Business.Shared
{
    public interface IInventoryItemService : IEntityService<InventoryItem>
    {
        InventoryItem AddWithIdentity(InventoryItem entity);
    }
}
