namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.POS.Model.BaseInventory.EntityModels;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    /// <summary>
    /// نوع خاص ریپوزیتوری فاکتورهای هزینه
    /// </summary>
    internal class CostFactureInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری فاکتورهای هزینه
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به فاکتورهای هزینه</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public CostFactureInventoryOperationService(ICostFactureRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {
        }

        /// <summary>
        /// دریافت توضیحات مربوط به فاکتور هزینه
        /// </summary>
        /// <param name="id">شماره فاکتور هزینه</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            // The invoice is loaded only to read its serial number, so the ledger description
            // shows the number users see rather than the internal id.
            CostFacture facture = (_repository as ICostFactureRepository).GetSingle(f => (f.Id == id));

            // The description carries the serial number as "for cost invoice number {0}".
            return string.Format("بابت فاکتور هزینه شماره {0}", facture.SerialNumber);
        }

        /// <summary>
        /// شماره نوع تراکنش مربوط به فاکتورهای هزینه
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                // This enum value is stored as an int on the ledger rows written for cost
                // invoices. Changing it changes how every later movement from this service is
                // classified.
                return (int)InventoryTransactionTypes.CostFacture;
            }
        }
    }
}
