/*
 * Service for SyncInfo entities with no members of its own; the constructor only forwards the
 * repository to GenericEntityService.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class SyncInfoService : GenericEntityService<SyncInfo, ISyncInfoRepository>, ISyncInfoService
    {
        public SyncInfoService(ISyncInfoRepository repository) : base(repository) { }
        

    }
}
