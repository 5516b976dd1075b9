/*
 * Repository for CostFactureContainerItem entities over LegacyInventoryContext; every operation
 * comes from the inherited generic repository.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class CostFactureContainerItemRepository : GenericEntityRepository<CostFactureContainerItem, LegacyInventoryContext>, ICostFactureContainerItemRepository
    {
    }
}
