/*
 * Exposes description formula entities as a service. Every operation comes from
 * GenericEntityService working over the injected repository, and ModuleInitializer binds
 * IDescriptionFormulaService to this class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class DescriptionFormulaService : GenericEntityService<DescriptionFormula, IDescriptionFormulaRepository>, IDescriptionFormulaService
    {
        public DescriptionFormulaService(IDescriptionFormulaRepository repository)
            : base(repository)
        {
        }
    }
}
