/*
 * Entity service for user groups that adds two calls, each forwarded unchanged to
 * IUserGroupRepository. AddWithIdentity returns the entity the repository gives back, and
 * GetGarsonUsers returns the repository's list of GarsonUserDto.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Security.Data.Shared;
using System.Collections.Generic;

namespace Zennenex.POS.Security.Business.Services
{
    public class UserGroupService : GenericEntityService<UserGroup, IUserGroupRepository>, IUserGroupService
    {
        public UserGroupService(IUserGroupRepository repository) : base(repository)
        {

        }

        public UserGroup AddWithIdentity(UserGroup entity)
        {
            return _repository.AddWithIdentity(entity);
        }

        public List<GarsonUserDto> GetGarsonUsers()
        {
            return _repository.GetGarsonUsers();
        }
    }
}
