/*
 * Generic-base repository for PermissionCategory over SecurityContext, registered as
 * IPermissionCategoryRepository by SqlServerInitializer.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Data.Shared;

namespace Zennenex.POS.Security.Data.SqlServer
{
    public class PermissionCategoryRepository : GenericEntityRepository<PermissionCategory, SecurityContext>, IPermissionCategoryRepository
    {
    }
}
