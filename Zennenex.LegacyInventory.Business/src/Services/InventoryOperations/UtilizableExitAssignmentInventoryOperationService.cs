namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    /// <summary>
    /// نوع خاص ریپوزیتوری حواله های خروج مواد مصرفی
    /// </summary>
    internal class UtilizableExitAssignmentInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری حواله های خروج مواد مصرفی
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به حواله های خروج مواد مصرفی</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public UtilizableExitAssignmentInventoryOperationService(IUtilizableExitAssignmentRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {
        }

        #region Get Descriptions

        /// <summary>
        /// دریافت توضیحات مربوط به حواله خروج مواد مصرفی
        /// </summary>
        /// <param name="id">شماره حواله خروج مواد مصرفی</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            // This class does not override AddInventoryTransactions, so the current-price
            // repricing done for ordinary exit vouchers does not apply to consumables here. The
            // voucher is loaded only to read its serial number.
            UtilizableExitAssignment exitAssignment = (_repository as IUtilizableExitAssignmentRepository).GetSingle(f => (f.Id == id));

            // The description carries the serial number, meaning "for consumables exit voucher
            // number {0}".
            return string.Format("بابت حواله خروج مواد مصرفی شماره {0}", exitAssignment.SerialNumber);
        }

        #endregion

        #region Properties

        /// <summary>
        /// شماره نوع تراکنش مربوط به حواله های خروج مواد مصرفی
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                // This type is distinct from ExitAssignment, so consumable exits are kept separate
                // from ordinary exit vouchers in the ledger.
                return (int)InventoryTransactionTypes.UtilizableExitAssignment;
            }
        }

        #endregion
    }
}
