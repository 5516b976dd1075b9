/*
 * Binds OnlineOrderDetailDescription entities to SalesContext through the generic entity
 * repository and adds no members of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class OnlineOrderDetailDescriptionRepository : GenericEntityRepository<OnlineOrderDetailDescription, SalesContext>, IOnlineOrderDetailDescriptionRepository
    {
    }
}
