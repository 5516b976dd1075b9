/*
 * Entity service contract for user groups that adds an add call returning an entity and a query
 * returning a GarsonUserDto list.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Security.Business.Shared
{
    public interface IUserGroupService : IEntityService<UserGroup>
    {
        UserGroup AddWithIdentity(UserGroup entity);
        List<GarsonUserDto> GetGarsonUsers();
    }
}
