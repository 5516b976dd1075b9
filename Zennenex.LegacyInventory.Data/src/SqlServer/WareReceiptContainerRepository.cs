/*
 * WareReceiptContainer repository with no members of its own; every operation comes from the
 * generic entity repository over LegacyInventoryContext.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareReceiptContainerRepository : GenericEntityRepository<WareReceiptContainer, LegacyInventoryContext>, IWareReceiptContainerRepository
    {
    }
}
