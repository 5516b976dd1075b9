/*
 * Declares region repository access, plus an insert that keeps the caller's Id and returns the
 * stored row.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Data.Shared
{
    public interface IRegionRepository : IEntityRepository<Region>
    {
        Region AddWithIdentity(Region entity);
    }
}
