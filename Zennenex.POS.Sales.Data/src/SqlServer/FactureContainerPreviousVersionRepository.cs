/*
 * Repository bound to the FactureContainerLastVersion entity over SalesContext; it declares no
 * members and inherits everything.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class FactureContainerPreviousVersionRepository : GenericEntityRepository<FactureContainerLastVersion, SalesContext>, IFactureContainerPreviousVersionRepository
    {
    }
}
