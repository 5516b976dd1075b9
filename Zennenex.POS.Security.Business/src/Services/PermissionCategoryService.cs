/*
 * Entity service for PermissionCategory. It adds no members and passes its repository to
 * GenericEntityService, which supplies every operation.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Security.Data.Shared;

namespace Zennenex.POS.Security.Business.Services
{
    public class PermissionCategoryService : GenericEntityService<PermissionCategory, IPermissionCategoryRepository>, IPermissionCategoryService
    {
        public PermissionCategoryService(IPermissionCategoryRepository repository) : base(repository)
        {

        }
    }
}
