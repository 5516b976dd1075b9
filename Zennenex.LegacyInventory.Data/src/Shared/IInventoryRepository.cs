/*
 * Extends the generic Inventory repository with one insert call, AddWithIdentity, which returns an
 * Inventory.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IInventoryRepository : IEntityRepository<Inventory>
    {
        Inventory AddWithIdentity(Inventory entity);
    }
}
