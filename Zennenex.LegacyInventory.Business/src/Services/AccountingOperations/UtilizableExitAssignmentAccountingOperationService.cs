/*
 * Supplies the user, date and description for the accounting articles of a
 * UtilizableExitAssignment and leaves the posting to the shared base service. It does not override
 * SaveAccountingArticles, unlike the opening-stock service, so the base version decides which bill
 * receives the articles.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services.AccountingOperations
{
    internal class UtilizableExitAssignmentAccountingOperationService : BaseAccountingOperationService, IAccountingOperationService
    {
        private IUtilizableExitAssignmentRepository _utilizableExitAssignmentRepository;

        public UtilizableExitAssignmentAccountingOperationService(IUtilizableExitAssignmentRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
            : base(repository, articleService, accountingBillService, financialYearService)
        {
            _utilizableExitAssignmentRepository = repository;
        }

        public override int AccountingArticleTypeId
        {
            // Type id 6; each shown service returns its own value.
            get { return 6; }
        }

        protected override InventoryOperationAccountingInfo GetAccountingInfo(int id)
        {
            // Loaded by primary key through the typed repository that was also handed to the base
            // constructor.
            var utilizableExitAssignment = _utilizableExitAssignmentRepository.GetSingle(p => p.Id == id);

            var accountingInfo = new InventoryOperationAccountingInfo()
            {
                UserId = utilizableExitAssignment.OwnerUserId,
                Date = utilizableExitAssignment.Date.Value,
                Descriptions = string.Format("بابت حواله خروج مواد مصرفی شماره {0}", utilizableExitAssignment.SerialNumber)
            };

            return accountingInfo;
        }
    }
}
