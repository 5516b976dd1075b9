/*
 * Entity service for Permission with no members of its own. GenericEntityService supplies every
 * operation over the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Security.Data.Shared;


namespace Zennenex.POS.Security.Business.Services
{
    public class PermissionService : GenericEntityService<Permission, IPermissionRepository>, IPermissionService
    {
        public PermissionService(IPermissionRepository repository) : base(repository)
        {

        }
    }
}
