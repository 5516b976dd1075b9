using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Security.Data.Shared
{
    /// <summary>
    /// Repository for PermissionCategory entities. It adds nothing to the generic IEntityRepository
    /// members.
    /// </summary>
    public interface IPermissionCategoryRepository : IEntityRepository<PermissionCategory>
    {
    }
}
