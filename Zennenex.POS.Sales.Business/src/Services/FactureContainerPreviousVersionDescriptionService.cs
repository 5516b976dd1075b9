/*
 * Serves FactureContainerDescriptionLastVersion entities through the generic entity service. The
 * class and repository names say PreviousVersion while the entity type says LastVersion, and the
 * class adds no members.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FactureContainerPreviousVersionDescriptionService : GenericEntityService<FactureContainerDescriptionLastVersion, IFactureContainerPreviousVersionDescriptionRepository>, IFactureContainerPreviousVersionDescriptionService
    {
        public FactureContainerPreviousVersionDescriptionService(IFactureContainerPreviousVersionDescriptionRepository repository)
            : base(repository)
        {
        }
    }
}
