using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Branching.Business.Shared
{
    /// <summary>
    /// This declares no members, and BranchComboBoxSelector resolves it through
    /// Controller.GetService.
    /// </summary>
    public interface IBranchService : IEntityService<Branch>
    {
    }
}
