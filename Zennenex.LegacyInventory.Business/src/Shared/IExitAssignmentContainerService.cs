using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    /// <summary>
    /// Entity service for exit slip container rows; it declares no members of its own.
    /// </summary>
    public interface IExitAssignmentContainerService : IEntityService<ExitAssignmentContainer>
    {
    }
}
