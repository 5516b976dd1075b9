/*
 * Service for WareMixed entities from the legacy inventory model, served through
 * IWareMixedRepository, with no logic added to GenericEntityService.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.LegacyInventory.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class WareMixedService : GenericEntityService<WareMixed, IWareMixedRepository>, IWareMixedService
    {
        public WareMixedService(IWareMixedRepository repository) : base(repository) { }
    }
}
