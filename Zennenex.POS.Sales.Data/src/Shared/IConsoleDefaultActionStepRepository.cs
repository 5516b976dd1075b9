/*
 * Repository contract typed on ConsoleDefaultActionStep. Its one extra query returns
 * ConsoleDefaultAction items rather than steps.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IConsoleDefaultActionStepRepository : IEntityRepository<ConsoleDefaultActionStep>
    {
        List<ConsoleDefaultAction> GetAllConsoleDefaultAction();
    }
}
