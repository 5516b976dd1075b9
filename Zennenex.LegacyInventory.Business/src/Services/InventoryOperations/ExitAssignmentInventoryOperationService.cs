namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.POS.Model.BaseInventory.EntityModels;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// نوع خاص ریپوزیتوری حواله های خروج
    /// </summary>
    internal class ExitAssignmentInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        #region ==================== Constructors ====================

        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری حواله های خروج
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به حواله های خروج</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public ExitAssignmentInventoryOperationService(IExitAssignmentRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {
        }

        #endregion

        #region ==================== Methods ====================

        #region Add InventoryTransactions

        /// <summary>
        /// اضافه کردن تراکنش‌های حواله خروج به لیست تراکنش‌های انبار پایه
        /// </summary>
        /// <param name="id">شماره حواله خروج</param>
        public override void AddInventoryTransactions(int id)
        {
            // Outgoing lines have a negative Quantity and incoming lines a positive one. For every
            // item that leaves stock, the prices returned by the repository are replaced below.
            List<LegacyInventoryTransaction> transactions = _repository.CalculateInventoryTransactions(id);
            List<InventoryTransaction> inventoryTransactions = new List<InventoryTransaction>();
            // The description is read once and shared by every row of this voucher.
            string descriptions = GetDescriptions(id);

            // محاسبه قیمت برای کالاهای خروجی
            HashSet<LegacyInventoryTransaction> pricedIncoming = new HashSet<LegacyInventoryTransaction>();
            foreach (var trans in transactions.Where(t => t.Quantity < 0))
            {
                // Each outgoing line is priced at the item's current unit price in its own
                // inventory on the movement date, not at a price taken from the voucher.
                trans.UnitPrice = _inventoryTransactionService.GetItemUnitPrice(trans.InventoryId, trans.ItemId, trans.Date);
                // The same price is copied onto the first incoming line of the same item that has
                // not yet been priced, so the stock moved out and the stock received carry equal
                // value. Every outgoing item is expected to have such an incoming line. Repeated
                // lines of one item are matched in order.
                var incoming = transactions.FirstOrDefault(it => it.ItemId == trans.ItemId && it.Quantity > 0 && !pricedIncoming.Contains(it));
                if (incoming != null)
                {
                    incoming.UnitPrice = trans.UnitPrice;
                    pricedIncoming.Add(incoming);
                }
            }

            // All lines are priced before any row is built, so an incoming row never takes a price
            // that has not been set yet.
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
            // Every row is built before the first Add. A failing price or description lookup
            // therefore stops the operation before anything is written to the ledger.
            foreach (var inventoryTransaction in inventoryTransactions)
            {
                _inventoryTransactionService.Add(inventoryTransaction);
            }
        }

        #endregion

        #region Get Descriptions

        /// <summary>
        /// دریافت توضیحات مربوط به حواله خروج
        /// </summary>
        /// <param name="id">شماره حواله خروج</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            ExitAssignment exitAssignment = (_repository as IExitAssignmentRepository).GetSingle(f => (f.Id == id));

            return string.Format("بابت حواله خروج شماره {0}", exitAssignment.SerialNumber);
        }

        #endregion

        #region Properties

        /// <summary>
        /// شماره نوع تراکنش مربوط به حواله های خروج
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                return (int)InventoryTransactionTypes.ExitAssignment;
            }
        }

        #endregion

        #endregion
    }
}
