using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Branching.Data.Shared
{
    /// <summary>
    /// This declares no members, so everything comes from IEntityRepository&lt;Branch&gt;.
    /// </summary>
    public interface IBranchRepository : IEntityRepository<Branch>
    {
    }
}
