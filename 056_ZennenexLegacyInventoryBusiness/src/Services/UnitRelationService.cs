using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Model;
using Zennenex.LegacyInventory.Data.Shared;

namespace Zennenex.LegacyInventory.Business.Services
{
    /// <summary>
    /// Plain data access for unit conversion ratios, through the generic base service.
    /// </summary>
    class UnitRelationService : GenericEntityService<Model.UnitRelation, IUnitRelationRepository>, IUnitRelationService
	{
        public UnitRelationService(IUnitRelationRepository repository)
            : base(repository)
        {
        }
    }
}
