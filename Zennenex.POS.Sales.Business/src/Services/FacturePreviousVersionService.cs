/*
 * Repository-backed service for FacturePreviousVersion records. Beyond the generic entity
 * operations it adds Add and DeleteFactureContainers, which pass their ids and the
 * removeAllFromCurrent switch to the repository unchanged, with no logic in between.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class FacturePreviousVersionService : GenericEntityService<FacturePreviousVersion, IFacturePreviousVersionRepository>, IFacturePreviousVersionService
    {
        public FacturePreviousVersionService(IFacturePreviousVersionRepository repository) : base(repository)
        {
        }

        public void DeleteFactureContainers(int facturePreviousVersionId)
        {
            _repository.DeleteFactureContainers(facturePreviousVersionId);
        }

        public void Add(int factureId, int currentUserId, bool removeAllFromCurrent)
        {
            _repository.Add(factureId, currentUserId, removeAllFromCurrent);
        }


    }
}
