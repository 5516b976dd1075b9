/*
 * Serves BranchItemGroup entities from the legacy inventory model through the generic entity
 * service over a legacy inventory repository and adds no members.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class BranchItemGroupService : GenericEntityService<BranchItemGroup, IBranchItemGroupRepository>, IBranchItemGroupService
    {
        public BranchItemGroupService(IBranchItemGroupRepository repository)
            : base(repository)
        {
        }
    }
}
