/*
 * Entity service for UtilizableExitAssignmentContainer records that adds no members of its own; it
 * only hands its repository to the generic base constructor, which supplies everything else.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
namespace Zennenex.LegacyInventory.Business.Services
{
    internal class UtilizableExitAssignmentContainerService : GenericEntityService<UtilizableExitAssignmentContainer, IUtilizableExitAssignmentContainerRepository>, IUtilizableExitAssignmentContainerService
    {
        public UtilizableExitAssignmentContainerService(IUtilizableExitAssignmentContainerRepository repository)
            : base(repository)
        {
        }
    }
}
