/*
 * Builds the user, date and description for the accounting articles of a purchase facture and
 * leaves the posting itself to the shared base service. The repository given to the constructor
 * serves both the base class and the lookup by id in GetAccountingInfo.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services.AccountingOperations
{
    internal class PurchaseFactureAccountingOperationService : BaseAccountingOperationService, IAccountingOperationService
    {
        private IPurchaseFactureRepository _purchaseFactureRepository;

        public PurchaseFactureAccountingOperationService(IPurchaseFactureRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
            : base(repository, articleService, accountingBillService, financialYearService)
        {
            _purchaseFactureRepository = repository;
        }

        public override int AccountingArticleTypeId
        {
            // Type id 1 marks articles from this service; the other shown services return 5, 6 and
            // 14.
            get { return 1; }
        }

        protected override InventoryOperationAccountingInfo GetAccountingInfo(int id)
        {
            var purchaseFacture = _purchaseFactureRepository.GetSingle(p => p.Id == id);

            var accountingInfo = new InventoryOperationAccountingInfo()
            {
                UserId = purchaseFacture.OwnerUserId,
                Date = purchaseFacture.Date.Value,
                Descriptions = string.Format("بابت فاکتور خرید شماره {0}", purchaseFacture.SerialNumber)
            };

            return accountingInfo;
        }
    }
}
