/*
 * Repository for ItemRequestMessageType entities over LegacyInventoryContext; all operations come
 * from the generic base.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ItemRequestMessageTypeRepository : GenericEntityRepository<ItemRequestMessageType, LegacyInventoryContext>, IItemRequestMessageTypeRepository
    {
    }
}
