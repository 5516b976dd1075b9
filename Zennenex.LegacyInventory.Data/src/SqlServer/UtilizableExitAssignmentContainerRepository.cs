/*
 * Exposes UtilizableExitAssignmentContainer entities through the inherited generic repository over
 * LegacyInventoryContext and adds no members of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
 
namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class UtilizableExitAssignmentContainerRepository: GenericEntityRepository<UtilizableExitAssignmentContainer, LegacyInventoryContext>, IUtilizableExitAssignmentContainerRepository
    {

    }
}
