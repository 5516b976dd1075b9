/*
 * Inventory storage contract adding an insert that keeps the caller's Id and returns the stored
 * row.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.Shared
{
    public interface IInventoryRepository : IEntityRepository<Inventory>
    {
        Inventory AddWithIdentity(Inventory entity);
    }
}
