/*
 * Repository for FactureContainer entities over SalesContext; it adds no members of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class FactureContainerRepository : GenericEntityRepository<FactureContainer, SalesContext>, IFactureContainerRepository
    {
    }
}
