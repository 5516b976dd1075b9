/*
 * Gives ExitAssignmentContainer records the generic entity operations through their repository;
 * ExitAssignmentService uses it to read, add, edit and delete containers.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ExitAssignmentContainerService : GenericEntityService<ExitAssignmentContainer, IExitAssignmentContainerRepository>, IExitAssignmentContainerService
    {
        public ExitAssignmentContainerService(IExitAssignmentContainerRepository repository)
            : base(repository)
        {
        }
    }
}
