/*
 * Holds the signed-in user and answers permission checks by looking for a matching user-group and
 * permission row through IUserGroupPermissionService.
 */
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using System.Linq;

namespace Zennenex.POS.Security.Business.Services
{
    public class SecurityService : ISecurityService
    {
        private IUserService _userService;
        private IUserGroupPermissionService _userGroupPermissionService;

        public User CurrentUser
        {
            get;
            set;
        }

        public SecurityService(IUserService userService, IUserGroupPermissionService userGroupPermissionService)
        {
            _userService = userService;
            _userGroupPermissionService = userGroupPermissionService;
        }

        /// <summary>
        /// بررسی اینکه آیا کاربر مجوز مورد نظر را دارد
        /// </summary>
        public bool HasPermission(int permissionId)
        {
            // With no user set, every check fails, including after SetCurrentUser found no user.
            if (CurrentUser == null)
                return false;

            // The single & evaluates both comparisons, and for bool operands the result equals &&.
            // Any matching row grants the permission.
            return
                _userGroupPermissionService.GetMany(ug => ug.UserGroupId == CurrentUser.UserGroupId & ug.PermissionId == permissionId).Any();
        }

        /// <summary>
        /// Checks the given group directly and does not look at CurrentUser.
        /// </summary>
        public bool HasPermission(int permissionId, int userGroupId)
        {
            return
                _userGroupPermissionService.GetMany(ug => ug.UserGroupId == userGroupId && ug.PermissionId == permissionId).Any();
        }

        public void SetCurrentUser(int userId)
        {
            // Loads the user with its UserGroup navigation included and replaces CurrentUser,
            // which is the shared state that HasPermission(int) reads.
            CurrentUser = _userService.GetSingle(u => u.Id == userId, "UserGroup");
        }
    }
}
