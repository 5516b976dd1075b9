/*
 * Entity service contract for user-group permissions, plus Save, which syncs the stored rows to a
 * list.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Security.Business.Shared
{
    public interface IUserGroupPermissionService : IEntityService<UserGroupPermission>
    {
        void Save(List<UserGroupPermission> list);
    }
}
