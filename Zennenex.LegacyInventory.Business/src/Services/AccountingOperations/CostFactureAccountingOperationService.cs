/*
 * Handles cost invoices within the accounting-article workflow. The base class creates the bill
 * and writes the articles; this class fixes the article type id and turns a cost invoice into the
 * date, owner and description the base uses. The same repository object goes to the base and is
 * also kept here under its narrower type, so GetSingle can load the invoice.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.LegacyInventory.Data.Shared.AccountingOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services.AccountingOperations
{
    internal class CostFactureAccountingOperationService : BaseAccountingOperationService, IAccountingOperationService
    {
        private ICostFactureRepository _costFactureRepository;

        public CostFactureAccountingOperationService(ICostFactureRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
            : base(repository, articleService, accountingBillService, financialYearService)
        {
            _costFactureRepository = repository;
        }

        public override int AccountingArticleTypeId
        {
            get
            {
                // Constant type id used by the base for saving, deleting and reading articles, so
                // changing it would separate new articles from ones already saved.
                return 7;
            }
        }

        protected override InventoryOperationAccountingInfo GetAccountingInfo(int id)
        {
            var costFacture = _costFactureRepository.GetSingle(p => p.Id == id);

            // Date is nullable, and .Value throws InvalidOperationException when the invoice has
            // none. Save then fails before any bill is written. The serial number is placed into a
            // fixed format string.
            var accountingInfo = new InventoryOperationAccountingInfo
            {
                UserId = costFacture.OwnerUserId,
                Date = costFacture.Date.Value,
                Descriptions = string.Format("بابت فاکتور هزینه شماره {0}", costFacture.SerialNumber)
            };

            return accountingInfo;
        }
    }
}
