/*
 * Repository contract for user groups, adding keyed insertion and the GarsonUserDto query to the
 * generic operations.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Security.Data.Shared
{
    public interface IUserGroupRepository : IEntityRepository<UserGroup>
    {
        UserGroup AddWithIdentity(UserGroup entity);
        List<GarsonUserDto> GetGarsonUsers();
    }
}
