/*
 * Adds to the generic region contract an insert that returns a Region and a check for whether an
 * id exists.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Shared
{
    public interface IRegionService : IEntityService<Region>
    {
        Region AddWithIdentity(Region entity);

        bool Exists(int id);
    }
}
