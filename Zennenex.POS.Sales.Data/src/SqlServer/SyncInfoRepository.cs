/*
 * Satisfies ISyncInfoRepository through the generic entity repository over SalesContext, adding
 * nothing.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class SyncInfoRepository : GenericEntityRepository<SyncInfo, SalesContext>, ISyncInfoRepository
    {
    }
}
