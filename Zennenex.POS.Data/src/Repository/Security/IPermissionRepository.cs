/*
 * Declares PERMISSION_OF_USER_GROUP reads per user group, plus a yes/no check of one permission
 * for a user.
 */
using Zennenex.POS.Entity;
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository.Security
{
    public interface IPermissionRepository : Base.IRepository<PERMISSION_OF_USER_GROUP>
    {
        IEnumerable<PERMISSION_OF_USER_GROUP> GetUserGroupPermission(int userGroupId);
        bool HasThisPermission(int userId, int permissionId);
    }
}
