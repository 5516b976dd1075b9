/*
 * Serves ConsoleDefaultAction entities through the generic entity service over
 * IConsoleDefaultActionRepository and adds no members of its own.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ConsoleDefaultActionService : GenericEntityService<ConsoleDefaultAction, IConsoleDefaultActionRepository>, IConsoleDefaultActionService
    {
        public ConsoleDefaultActionService(IConsoleDefaultActionRepository repository)
            : base(repository)
        {

        }
    }
}
