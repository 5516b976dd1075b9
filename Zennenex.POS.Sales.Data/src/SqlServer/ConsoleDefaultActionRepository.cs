/*
 * Repository for ConsoleDefaultAction entities over SalesContext; it declares no members and
 * inherits its whole behaviour from GenericEntityRepository.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class ConsoleDefaultActionRepository : GenericEntityRepository<ConsoleDefaultAction, SalesContext>, IConsoleDefaultActionRepository
    {
        
    }
}
