/*
 * Posts accounting articles for an opening item stock record (ItemBaseAvailablity) through the
 * shared base service, and changes two things. SaveAccountingArticles sends every save into the
 * active financial year's bill with serial number 1, and it adds such a bill first when none is
 * found. GetAccountingInfo dates the articles at the active year's start rather than at any date
 * on the record.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services.AccountingOperations
{
    internal class ItemBaseAvailablityAccountingOperationService : BaseAccountingOperationService, IAccountingOperationService
    {
        /// <summary>
        /// Holds the same repository object that is handed to the base constructor, under its
        /// specific interface, so the record can be loaded by id.
        /// </summary>
        private IItemBaseAvailablityRepository _itemBaseAvailablityRepository;

        public ItemBaseAvailablityAccountingOperationService(IItemBaseAvailablityRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
            : base(repository, articleService, accountingBillService, financialYearService)
        {
            _itemBaseAvailablityRepository = repository;
        }

        public override int AccountingArticleTypeId
        {
            get { return 14; }
        }

        /// <summary>
        /// The createNewAccountingBill and accountingBillId arguments are ignored. The base call
        /// always gets false and the id of the active year's serial-number-1 bill.
        /// </summary>
        public override void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {
            var activeFinancialYear = _financialYearService.GetActiveFinancialYear();
            var defaultAccountingBill = _accountingBillService.GetSingle(a => a.FinancialYearId == activeFinancialYear.Id && a.SerialNumber == 1);
            if (defaultAccountingBill == null)
            {
                // The added bill is dated at the active year's start and tied to that year's id.
                defaultAccountingBill = new AccountingBill()
                {
                    Date = activeFinancialYear.StartDate,
                    Descriptions = "سند افتتاحیه",
                    FinancialYearId = activeFinancialYear.Id
                };
                _accountingBillService.Add(defaultAccountingBill);
            }
            base.SaveAccountingArticles(id, false, defaultAccountingBill.Id);
        }

        protected override InventoryOperationAccountingInfo GetAccountingInfo(int id)
        {
            var itemBaseAvailablity = _itemBaseAvailablityRepository.GetSingle(p => p.Id == id);
            var financialYearStartDate = _financialYearService.GetActiveFinancialYear().StartDate;

            var accountingInfo = new InventoryOperationAccountingInfo()
            {
                UserId = 1,
                Date = financialYearStartDate,
                Descriptions = string.Format("بابت موجودی اولیه ماده {0}", itemBaseAvailablity.Name)
            };

            return accountingInfo;
        }
    }
}
