/*
 * Serves BranchItemGroupItem entities from the legacy inventory model through the generic entity
 * service, backed by a repository from the legacy inventory data layer; it adds no members.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class BranchItemGroupItemService : GenericEntityService<BranchItemGroupItem, IBranchItemGroupItemRepository>, IBranchItemGroupItemService
    {
        public BranchItemGroupItemService(IBranchItemGroupItemRepository repository)
            : base(repository)
        {
        }
    }
}
