/*
 * Inventory entity service extended with an add method that returns an Inventory.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IInventoryService : IEntityService<Inventory>
    {
        Inventory AddWithIdentity(Inventory entity);
    }
}
