/*
 * Contract for inventories: the generic entity operations plus AddWithIdentity.
 */
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.BaseInventory.Business.Shared
{
    public interface IInventoryService : IEntityService<Inventory>
    {
        Inventory AddWithIdentity(Inventory entity);
    }
}
