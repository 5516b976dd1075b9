/*
 * Serves ConsoleDefaultActionStep entities through the generic entity service and adds one listing
 * method that passes through to the repository.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ConsoleDefaultActionStepService : GenericEntityService<ConsoleDefaultActionStep, IConsoleDefaultActionStepRepository>, IConsoleDefaultActionStepService
    {
        public ConsoleDefaultActionStepService(IConsoleDefaultActionStepRepository repository)
            : base(repository)
        {

        }

        /// <summary>
        /// Returns ConsoleDefaultAction items, not steps, even though the service is typed over
        /// ConsoleDefaultActionStep. The list comes straight from the step repository.
        /// </summary>
        public List<ConsoleDefaultAction> GetAllConsoleDefaultAction()
        {
            return _repository.GetAllConsoleDefaultAction();
        }
    }
}
