/*
 * WareReceipt contract that deletes a receipt's containers by receipt id and saves a receipt
 * together with its containers.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IWareReceiptRepository : IEntityRepository<WareReceipt>
    {
        void DeleteContainers(int wareReceiptId);

        WareReceipt EditWithContainers(WareReceipt entity);
    }
}
