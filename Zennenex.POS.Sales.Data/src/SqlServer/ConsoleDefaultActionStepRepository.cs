/*
 * Repository bound to ConsoleDefaultActionStep entities, adding one read taken from SalesContext
 * inside a using scope that is disposed once the call returns.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class ConsoleDefaultActionStepRepository : GenericEntityRepository<ConsoleDefaultActionStep, SalesContext>, IConsoleDefaultActionStepRepository
    {
        /// <summary>
        /// Returns ConsoleDefaultAction entities, not the step type this repository is bound to,
        /// exactly as the context method supplies them.
        /// </summary>
        public List<ConsoleDefaultAction> GetAllConsoleDefaultAction()
        {
            using (var context = Context)
            {
                return context.GetAllConsoleDefaultAction();
            }
        }
    }
}
