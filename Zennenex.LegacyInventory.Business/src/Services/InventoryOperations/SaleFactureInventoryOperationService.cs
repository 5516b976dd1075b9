namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    /// <summary>
    /// نوع خاص ریپوزیتوری فاکتورهای فروش
    /// </summary>
    internal class SaleFactureInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری فاکتورهای فروش
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به فاکتورهای فروش</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public SaleFactureInventoryOperationService(ISaleFactureRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {
        }

        /// <summary>
        /// دریافت توضیحات مربوط به فاکتور فروش
        /// </summary>
        /// <param name="id">شماره فاکتور فروش</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            // No sale invoice is loaded here, so the description shows the internal id rather than
            // a serial number. Its numbering therefore differs from that of the other documents.
            return string.Format("بابت فاکتور فروش شماره {0}", id);
        }

        /// <summary>
        /// شماره نوع تراکنش مربوط به فاکتورهای فروش
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                // This enum value is stored as an int on every ledger row written for sale
                // invoices.
                return (int)InventoryTransactionTypes.SaleFacture;
            }
        }
    }
}
