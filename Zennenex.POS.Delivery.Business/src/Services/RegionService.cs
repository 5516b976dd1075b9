/*
 * Adds to the generic region service an insert that returns a Region from the repository, and an
 * existence check by id.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Services
{
    internal class RegionService : GenericEntityService<Region, IRegionRepository>, IRegionService
    {
        public RegionService(IRegionRepository repository) : base(repository)
        {
        }
        public Region AddWithIdentity(Region entity)
        {
            return _repository.AddWithIdentity(entity);
        }

        public bool Exists(int id)
        {
            // RegionService does not override GetSingle, so the base lookup decides, and any
            // region with that id gives true.
            return GetSingle(r => r.Id == id) != null;
        }

    }
}
