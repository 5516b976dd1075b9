/*
 * Repository bound to the FactureContainerDescriptionLastVersion entity over SalesContext; it
 * declares no members of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class FactureContainerPreviousVersionDescriptionRepository : GenericEntityRepository<FactureContainerDescriptionLastVersion, SalesContext>, IFactureContainerPreviousVersionDescriptionRepository
    {
    }
}
