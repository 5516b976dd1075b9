/*
 * Provides generic entity operations for unit relations over their repository. The facture
 * services read all relations through it to fill in container unit relations.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Data.Shared;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    class UnitRelationService : GenericEntityService<Model.UnitRelation, IUnitRelationRepository>, IUnitRelationService
	{
        public UnitRelationService(IUnitRelationRepository repository)
            : base(repository)
        {
        }
    }
}
