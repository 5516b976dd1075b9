/*
 * Generic-base repository for Permission over SecurityContext, registered as IPermissionRepository
 * by SqlServerInitializer.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Data.Shared;

namespace Zennenex.POS.Security.Data.SqlServer
{
    public class PermissionRepository : GenericEntityRepository<Permission, SecurityContext>, IPermissionRepository
    {
    }
}
