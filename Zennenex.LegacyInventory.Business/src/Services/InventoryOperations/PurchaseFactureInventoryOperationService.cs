namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.POS.Model.BaseInventory.EntityModels;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    /// <summary>
    /// نوع خاص ریپوزیتوری فاکتورهای خرید
    /// </summary>
    internal class PurchaseFactureInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری فاکتورهای خرید
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به فاکتورهای خرید</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public PurchaseFactureInventoryOperationService(IPurchaseFactureRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {
        }

        /// <summary>
        /// دریافت توضیحات مربوط به فاکتور خرید
        /// </summary>
        /// <param name="id">شماره فاکتور خرید</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            // The invoice is loaded only for its serial number, so the description refers to the
            // number printed on the document, not the internal id.
            PurchaseFacture purchaseFacture = (_repository as IPurchaseFactureRepository).GetSingle(f => (f.Id == id));

            return string.Format("بابت فاکتور خرید شماره {0}", purchaseFacture.SerialNumber);
        }

        /// <summary>
        /// شماره نوع تراکنش مربوط به فاکتورهای خرید
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                // This enum value is stored as an int on every ledger row written for purchase
                // invoices. Changing it reclassifies all later purchase movements.
                return (int)InventoryTransactionTypes.PurchaseFacture;
            }
        }
    }
}
