using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Security.Business.Shared
{
    /// <summary>
    /// Service for PermissionCategory entities. It exposes only the generic IEntityService members.
    /// </summary>
    public interface IPermissionCategoryService : IEntityService<PermissionCategory>
    {
    }
}
