/*
 * Data-access contract for ConsoleAction entities. It adds one query that returns every action as
 * a list.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IConsoleActionRepository : IEntityRepository<ConsoleAction>
    {
        List<ConsoleAction> GetAllConsoleActions();
    }
}
