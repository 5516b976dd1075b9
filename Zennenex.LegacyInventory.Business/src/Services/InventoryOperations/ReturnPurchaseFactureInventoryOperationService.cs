namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.POS.Model.BaseInventory.EntityModels;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;
    using System.Collections.Generic;

    /// <summary>
    /// نوع خاص ریپوزیتوری فاکتورهای برگشت از خرید
    /// </summary>
    internal class ReturnPurchaseFactureInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری فاکتورهای برگشت از خرید
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به فاکتورهای برگشت از خرید</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public ReturnPurchaseFactureInventoryOperationService(IReturnPurchaseFactureRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {
        }

        #region Add InventoryTransactions

        /// <summary>
        /// اضافه کردن تراکنش‌های فاکتور برگشت از خرید به لیست تراکنش‌های انبار پایه
        /// </summary>
        /// <param name="id">شماره فاکتور برگشت از خرید</param>
        public override void AddInventoryTransactions(int id)
        {
            // Unlike exit vouchers, no repricing happens here. Each row keeps the unit price that
            // the repository calculated for the return.
            List<LegacyInventoryTransaction> transactions = _repository.CalculateInventoryTransactions(id);
            List<InventoryTransaction> inventoryTransactions = new List<InventoryTransaction>();
            string descriptions = GetDescriptions(id);
            // One ledger row is built per repository line, with the same date, inventory, item,
            // quantity and price, all tagged with this return's id.
            foreach (var transaction in transactions)
            {
                inventoryTransactions.Add(new InventoryTransaction
                {
                    Date = transaction.Date,
                    InventoryId = transaction.InventoryId,
                    InventoryModuleId = ModuleProperties.InventoryModuleId,
                    ItemId = transaction.ItemId,
                    ModuleForeignId = id,
                    ModuleTransactionTypeId = InventoryTransactionTypeId,
                    Quantity = transaction.Quantity,
                    UnitPrice = transaction.UnitPrice,
                    Descriptions = descriptions
                });
            }
            // Rows are added only after all of them are built, so a failing description lookup
            // writes nothing.
            foreach (var inventoryTransaction in inventoryTransactions)
            {
                // This call passes false as a second argument, where the exit-voucher service uses
                // the one-argument Add. Keep it when changing how rows are added.
                _inventoryTransactionService.Add(inventoryTransaction, false);
            }
        }

        #endregion

        /// <summary>
        /// دریافت توضیحات مربوط به فاکتور برگشت از خرید
        /// </summary>
        /// <param name="id">شماره فاکتور برگشت از خرید</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            ReturnPurchaseFacture purchaseFacture = (_repository as IReturnPurchaseFactureRepository).GetSingle(f => (f.Id == id));

            // The description carries the return's serial number, meaning "for purchase-return
            // invoice number {0}".
            return string.Format("بابت فاکتور برگشت از خرید شماره {0}", purchaseFacture.SerialNumber);
        }

        /// <summary>
        /// شماره نوع تراکنش مربوط به فاکتورهای برگشت از خرید
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                // Returns are recorded under BackFromPurchase, which is not the member named after
                // this class.
                return (int)InventoryTransactionTypes.ReturnPurchaseFacture;
            }
        }
    }
}
