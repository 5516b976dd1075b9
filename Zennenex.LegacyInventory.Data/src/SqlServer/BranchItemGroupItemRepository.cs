/*
 * Repository for BranchItemGroupItem entities over LegacyInventoryContext; it adds nothing to the
 * generic base.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
	public class BranchItemGroupItemRepository : GenericEntityRepository<BranchItemGroupItem,LegacyInventoryContext>, IBranchItemGroupItemRepository
	{
	}
}
