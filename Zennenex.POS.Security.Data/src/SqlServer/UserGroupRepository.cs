/*
 * SQL Server repository for user groups that adds two operations passed through to stored
 * procedures in SecurityContext.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Data.Shared;

namespace Zennenex.POS.Security.Data.SqlServer
{
    public class UserGroupRepository : GenericEntityRepository<UserGroup, SecurityContext>, IUserGroupRepository
    {
        public UserGroup AddWithIdentity(UserGroup entity)
        {
            // The using block disposes Context when it ends, so the returned group must not depend
            // on that context afterwards.
            using (var context = Context)
            {
                context.InsertUserGroupWithIdentity(entity);
                // Reads the inserted row back by the entity's own Id; yields null if no row with
                // that Id exists.
                return context.UserGroups.Where(ug => ug.Id == entity.Id).FirstOrDefault();
            }
        }

        public List<GarsonUserDto> GetGarsonUsers()
        {
            using (var context = Context)
            {
                return context.GetGarsonUsers();
            }
        }
    }
}
