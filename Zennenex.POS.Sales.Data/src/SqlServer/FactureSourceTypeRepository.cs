/*
 * Repository for FactureSourceType entities over SalesContext; it adds no members and inherits
 * everything.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class FactureSourceTypeRepository : GenericEntityRepository<FactureSourceType, SalesContext>, IFactureSourceTypeRepository
    {
    }
}
