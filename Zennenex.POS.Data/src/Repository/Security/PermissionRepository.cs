/*
 * Reads the permissions granted to user groups and checks one user against one permission.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Security
{
    public class PermissionRepository : Base.Repository <PERMISSION_OF_USER_GROUP>, IPermissionRepository
    {

        public PermissionRepository(ZennenexDbContext context) : base(context)
        {
        }

        public IEnumerable<PERMISSION_OF_USER_GROUP> GetUserGroupPermission(int userGroupId)
        {
            return GetMany(p => p.USER_GROUP_ID == userGroupId);
        }

        public bool HasThisPermission(int userId, int permissionId)
        {
            // Joins users to their group's permission rows on USER_GROUP_ID. The result is true
            // only if the user's group has a row for permissionId, and it is false for an unknown
            // user.
            return Context.USERS.Join(Context.PERMISSION_OF_USER_GROUP, u=>u.USER_GROUP_ID,g=>g.USER_GROUP_ID, (u,g)=>new{u,g})
                .Where(h=>h.g.PERMISSION_ID == permissionId && h.u.USERS_ID == userId).Select(h=>h.g).Any();
        }
    }
}
