/*
 * Persists ware receipts and their container rows. One call deletes a receipt's containers through
 * a context routine. The other saves the receipt and inserts its containers in a single
 * SaveChanges, then detaches the receipt.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Data.Entity.Migrations;
using System.Data.Entity;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareReceiptRepository : GenericEntityRepository<WareReceipt, LegacyInventoryContext>, IWareReceiptRepository
    {
        public void DeleteContainers(int wareReceiptId)
        {
            using (var context = Context)
            {
                context.DeleteWareReceiptContainers(wareReceiptId);
            }
        }

        public WareReceipt EditWithContainers(WareReceipt entity)
        {
            using (var context = Context)
            {
                // AddOrUpdate matches by key, inserting the receipt when no row exists and
                // updating it otherwise.
                context.WareReceipts.AddOrUpdate(entity);

                // Each container is marked as added, so existing container rows are not updated
                // here; a null WareReceiptContainers collection throws.
                foreach (var container in entity.WareReceiptContainers)
                {
                    container.WareReceiptId = entity.Id;
                    context.WareReceiptContainers.Add(container);
                }

                context.SaveChanges();

                // Detaching stops the context from tracking the returned receipt before the
                // context is disposed.
                context.Entry(entity).State = EntityState.Detached;
            }
            return entity;
        }
    }
}
