/*
 * Wraps FactureContainerLastVersion entities in the generic entity service through
 * IFactureContainerPreviousVersionRepository. ModuleInitializer maps this entity to and from
 * FactureContainerPreviousVersionDto.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FactureContainerPreviousVersionService : GenericEntityService<FactureContainerLastVersion, IFactureContainerPreviousVersionRepository>, IFactureContainerPreviousVersionService
    {
        public FactureContainerPreviousVersionService(IFactureContainerPreviousVersionRepository repository)
            : base(repository)
        {
        }
    }
}
