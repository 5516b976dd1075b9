/*
 * Repository for ItemRequest entities. GetNewSerialNumber keeps two separate serial sequences,
 * split by whether IsRequestedFromCentralOffice equals the flag passed in.
 */
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ItemRequestRepository : GenericEntityRepository<ItemRequest, LegacyInventoryContext>, IItemRequestRepository
    {
        public int GetNewSerialNumber(bool isRequestedFromCallCenter)
        {
            using (var context = this.Context)
            {
                // When requests match, the result is the highest serial plus one, so 12 gives 13.
                // Max over no matching rows throws, and any exception yields 1.
                try
                {
                    return context.ItemRequests.Where
                        (i => i.IsRequestedFromCentralOffice == isRequestedFromCallCenter).Select(i => i.SerialNumber).Max() + 1;
                }
                catch
                {
                    return 1;
                }
            }
        }
    }
}
