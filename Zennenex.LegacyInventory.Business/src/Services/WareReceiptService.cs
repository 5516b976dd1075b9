/*
 * Stores ware receipts together with their containers, resetting the ids so that every container
 * is written as a new record on both add and edit.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareReceiptService : GenericEntityService<WareReceipt, IWareReceiptRepository>, IWareReceiptService
    {
        public WareReceiptService(IWareReceiptRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// The receipt and all its containers get Id 0 and the containers WareReceiptId 0 before
        /// the base Add, so none of the caller's ids are carried into the insert.
        /// </summary>
        public override WareReceipt Add(WareReceipt entity)
        {
            entity.Id = 0;
            foreach (var container in entity.WareReceiptContainers)
            {
                container.Id = 0;
                container.WareReceiptId = 0;
            }
            return base.Add(entity);
        }

        /// <summary>
        /// Replaces the containers wholesale: every stored container of the receipt is deleted
        /// first, then each incoming one gets Id 0 and this receipt's id before the repository
        /// edits the receipt with them.
        /// </summary>
        public WareReceipt EditWithContainers(WareReceipt entity)
        {
            _repository.DeleteContainers(entity.Id);
            foreach (var container in entity.WareReceiptContainers)
            {
                container.Id = 0;
                container.WareReceiptId = entity.Id;
            }
            return _repository.EditWithContainers(entity);
        }
    }
}
