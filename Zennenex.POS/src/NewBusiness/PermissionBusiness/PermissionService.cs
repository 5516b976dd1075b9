/*
 * Reads permissions through a unit of work obtained for each call. Group permissions are read
 * under the caller's session, and the single user-permission check runs without one.
 */
using System.Collections.Generic;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.NewBusiness.PermissionBusiness
{
    public class PermissionService : IPermissionService
    {
        /// <summary>
        /// Login calls this to fill the user's PermissionList for the user's group.
        /// </summary>
        public IEnumerable<PERMISSION_OF_USER_GROUP> GetUserGroupPermission(Session session, int userGroupId)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return uow.Permission.GetUserGroupPermission(userGroupId);
            }
        }

        public bool HasThisPermission(int userId, int permissionId)
        {
            using (var uow = Controller.GetService<IUnitOfWork>())
            {
                return uow.Permission.HasThisPermission(userId, permissionId);
            }
        }
    }
}
