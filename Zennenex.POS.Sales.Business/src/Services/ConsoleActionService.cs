/*
 * Extends the generic entity service for console actions with one listing method, which returns
 * whatever the repository's GetAllConsoleActions yields.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ConsoleActionService : GenericEntityService<ConsoleAction, IConsoleActionRepository>, IConsoleActionService
    {
        public ConsoleActionService(IConsoleActionRepository repository)
            : base(repository)
        {
        }


        /// <summary>
        /// Does no filtering or copying, so callers receive the repository's list object directly.
        /// </summary>
        public List<ConsoleAction> GetAllConsoleActions()
        {
            return _repository.GetAllConsoleActions();
        }
    }
}
