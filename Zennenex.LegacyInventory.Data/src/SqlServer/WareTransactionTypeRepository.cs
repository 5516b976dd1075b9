/*
 * WareTransactionType repository with no members of its own, inheriting all operations from the
 * generic base over LegacyInventoryContext.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareTransactionTypeRepository : GenericEntityRepository<WareTransactionType, LegacyInventoryContext>, IWareTransactionTypeRepository
    {
    }
}
