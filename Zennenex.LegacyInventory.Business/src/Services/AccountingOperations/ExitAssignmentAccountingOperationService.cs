/*
 * Handles exit assignments within the accounting-article workflow. The base class creates the bill
 * and the articles; this class gives the article type id and maps an exit assignment record to the
 * date, owner and description the base needs. The constructor passes one repository object to the
 * base and also keeps it under its own interface, so the record can be fetched by id.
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
    internal class ExitAssignmentAccountingOperationService : BaseAccountingOperationService, IAccountingOperationService
    {
        private IExitAssignmentRepository _exitAssignmentRepository;

        public ExitAssignmentAccountingOperationService(IExitAssignmentRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
            : base(repository, articleService, accountingBillService, financialYearService)
        {
            _exitAssignmentRepository = repository;
        }

        public override int AccountingArticleTypeId
        {
            get
            {
                // Constant type id that Save, Unsave and Get in the base all key on, so it has to
                // stay fixed for articles already saved.
                return 2;
            }
        }

        protected override InventoryOperationAccountingInfo GetAccountingInfo(int id)
        {
            var exitAssignment = _exitAssignmentRepository.GetSingle(p => p.Id == id);

            // Because Date is nullable, .Value throws when no date is stored. That stops Save
            // before a bill is created, since the base reads this info first. The serial number
            // fills a fixed format string.
            var accountingInfo = new InventoryOperationAccountingInfo
            {
                UserId = exitAssignment.OwnerUserId,
                Date = exitAssignment.Date.Value,
                Descriptions = string.Format("بابت حواله خروج شماره {0}", exitAssignment.SerialNumber)
            };

            return accountingInfo;
        }
    }
}
