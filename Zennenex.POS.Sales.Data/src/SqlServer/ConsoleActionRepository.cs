/*
 * Repository for ConsoleAction entities that adds one read of every console action, taken from
 * SalesContext inside a short-lived using scope.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class ConsoleActionRepository : GenericEntityRepository<ConsoleAction, SalesContext>, IConsoleActionRepository
    {
        public List<ConsoleAction> GetAllConsoleActions()
        {
            using (var context = Context)
            {
                // The list is returned from inside the using block, so the context is disposed as
                // soon as the method returns.
                return context.GetAllConsoleActions();
            }
        }
    }
}
