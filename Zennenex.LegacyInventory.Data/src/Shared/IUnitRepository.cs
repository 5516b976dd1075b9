/*
 * Extends the generic Unit repository with one insert call, AddWithIdentity, which returns a Unit.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IUnitRepository : IEntityRepository<Unit>
    {
        Unit AddWithIdentity(Unit entity);
    }
}
