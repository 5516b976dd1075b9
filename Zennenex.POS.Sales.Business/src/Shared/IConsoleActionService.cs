/*
 * Extends the generic entity contract for ConsoleAction with one call returning ConsoleAction
 * entities as a List.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IConsoleActionService : IEntityService<ConsoleAction>
    {
        List<ConsoleAction> GetAllConsoleActions();
    }
}
