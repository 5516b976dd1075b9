namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.POS.Model.BaseInventory.EntityModels;
    using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
    using Zennenex.LegacyInventory.Data.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    /// <summary>
    /// نوع خاص ریپوزیتوری برمبنای موجودی های اولیه کالاها
    /// </summary>
    internal class ItemBaseAvailablityInventoryOperationService : GeneralInventoryOperationService, IInventoryOperationService
    {
        /// <summary>
        /// سازنده نوع استفاده‌کننده از ریپوزیتوری برمبنای موجودی های اولیه کالاها
        /// </summary>
        /// <param name="repository">ریپوزیتوری مربوط به برمبنای موجودی های اولیه کالاها</param>
        /// <param name="inventoryTransactionService">سرویس مربوط به تراکنشهای انبار پایه</param>
        public ItemBaseAvailablityInventoryOperationService(IItemBaseAvailablityRepository repository, IInventoryTransactionService inventoryTransactionService)
            : base(repository, inventoryTransactionService)
        {

        }

        #region Get Descriptions

        /// <summary>
        /// دریافت توضیحات مربوط به بر مبنای موجودی های اولیه کالاها
        /// </summary>
        /// <param name="id">شماره بر مبنای موجودی های اولیه کالاها</param>
        /// <returns>توضیحات</returns>
        protected override string GetDescriptions(int id)
        {
            // Opening stock has no document number, so the id is ignored and every row gets the
            // same fixed text, meaning "for opening stock". All opening-stock movements therefore
            // share one description.
            return "بابت موجودی اولیه";
        }


        #endregion

        #region Properties

        /// <summary>
        /// شماره نوع تراکنش مربوط به بر مبنای موجودی های اولیه کالاها
        /// </summary>
        protected override int InventoryTransactionTypeId
        {
            get
            {
                // This enum value is stored as an int on every opening-stock ledger row. It is
                // what separates these rows from purchase or exit movements of the same item.
                return (int)InventoryTransactionTypes.BaseAvailablity;
            }
        }

        #endregion
    }
}
