/*
 * Repository for ExitAssignmentContainer entities over LegacyInventoryContext; all operations come
 * from the generic base.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ExitAssignmentContainerRepository : GenericEntityRepository<ExitAssignmentContainer, LegacyInventoryContext>, IExitAssignmentContainerRepository
    {
    }
}
