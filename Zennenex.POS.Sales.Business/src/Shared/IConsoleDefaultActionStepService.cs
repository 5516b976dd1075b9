/*
 * Entity contract typed on ConsoleDefaultActionStep whose one extra method returns
 * ConsoleDefaultAction objects, a different type from the step entity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IConsoleDefaultActionStepService : IEntityService<ConsoleDefaultActionStep>
    {
        List<ConsoleDefaultAction> GetAllConsoleDefaultAction();
    }
}
