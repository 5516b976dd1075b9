/*
 * Reads a user group's permissions for a session and tests a single permission for a user.
 */
using System.Collections.Generic;
using Zennenex.POS.Entity;

namespace Zennenex.POS.NewBusiness.PermissionBusiness
{
    public interface IPermissionService
    {
        IEnumerable<PERMISSION_OF_USER_GROUP> GetUserGroupPermission(Session session, int userGroupId);
        bool HasThisPermission(int userId, int permissionId);

    }
}
