/*
 * Extends the generic Item repository with one insert call, AddWithIdentity, which returns an
 * Item.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IItemRepository : IEntityRepository<Item>
    {
        Item AddWithIdentity(Item entity);
    }
}
