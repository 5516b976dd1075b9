/*
 * Exposes FactureContainerDescription records through the generic entity service over
 * IFactureContainerDescriptionRepository and adds no members. The constructor passes the
 * repository to the base class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FactureContainerDescriptionService : GenericEntityService<FactureContainerDescription, IFactureContainerDescriptionRepository>, IFactureContainerDescriptionService
    {
        public FactureContainerDescriptionService(IFactureContainerDescriptionRepository repository)
            : base(repository)
        {
        }
    }
}
