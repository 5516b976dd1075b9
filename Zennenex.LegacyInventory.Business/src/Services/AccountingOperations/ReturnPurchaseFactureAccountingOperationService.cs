/*
 * Supplies the owner user, the facture date and a description carrying the serial number for the
 * accounting articles of a return-purchase facture. The posting itself is left to the shared base
 * service, as in the purchase-facture service.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services.AccountingOperations
{
    internal class ReturnPurchaseFactureAccountingOperationService : BaseAccountingOperationService, IAccountingOperationService
    {
        private IReturnPurchaseFactureRepository _returnPurchaseFactureRepository;

        public ReturnPurchaseFactureAccountingOperationService(IReturnPurchaseFactureRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
            : base(repository, articleService, accountingBillService, financialYearService)
        {
            _returnPurchaseFactureRepository = repository;
        }

        public override int AccountingArticleTypeId
        {
            // Type id 5 keeps these articles apart from the purchase-facture ones, which use 1.
            get { return 5; }
        }
        protected override InventoryOperationAccountingInfo GetAccountingInfo(int id)
        {
            var returnPurchaseFacture = _returnPurchaseFactureRepository.GetSingle(f => f.Id == id);

            var accountingInfo = new InventoryOperationAccountingInfo()
            {
                UserId = returnPurchaseFacture.OwnerUserId,
                Date = returnPurchaseFacture.Date.Value,
                Descriptions = string.Format("بابت فاکتور برگشت از خرید شماره {0}", returnPurchaseFacture.SerialNumber)
            };

            return accountingInfo;
        }
    }
}
