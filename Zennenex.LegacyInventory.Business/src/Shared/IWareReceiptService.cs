/*
 * WareReceipt entity service with an edit that covers the receipt's containers and returns a
 * WareReceipt.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareReceiptService : IEntityService<WareReceipt>
    {
        WareReceipt EditWithContainers(WareReceipt existingEntity);
    }
}
