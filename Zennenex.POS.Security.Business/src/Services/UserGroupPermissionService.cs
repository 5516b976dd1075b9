/*
 * Entity service for user-group permissions that adds Save, which brings the stored rows into line
 * with a given list.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Security.Data.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Security.Business.Services
{
    public class UserGroupPermissionService : GenericEntityService<UserGroupPermission, IUserGroupPermissionRepository>, IUserGroupPermissionService
    {
        public UserGroupPermissionService(IUserGroupPermissionRepository repository) : base(repository)
        {

        }

        /// <summary>
        /// Treats newPermissions as the complete set for all groups, matching rows on UserGroupId
        /// and PermissionId. Stored rows absent from the list are deleted first, then listed pairs
        /// not yet stored are added. For example, with stored (1,5) and (2,5) and a list of (1,5)
        /// and (1,6), Save deletes (2,5) and adds (1,6).
        /// </summary>
        public void Save(List<UserGroupPermission> newPermissions)
        {
            var currentPermissions = _repository.GetAll();
            var deleted = currentPermissions.Where(up => !newPermissions.Where(nup => up.UserGroupId == nup.UserGroupId & up.PermissionId == nup.PermissionId).Any()).ToList();
            var added = newPermissions.Where(nup => !currentPermissions.Where(up => up.UserGroupId == nup.UserGroupId & up.PermissionId == nup.PermissionId).Any()).ToList();

            foreach (var ugp in deleted)
            {
                _repository.Delete(ugp);
            }

            foreach (var ugp in added)
            {
                _repository.Add(ugp);
            }
        }
    }
}
