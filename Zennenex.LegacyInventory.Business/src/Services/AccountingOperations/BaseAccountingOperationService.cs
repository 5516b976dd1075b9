/*
 * Writes accounting records for a stock operation. SaveAccountingArticles reads the operation's
 * date, owner and description from GetAccountingInfo. It then either creates a bill in the active
 * financial year or uses the one passed in. Last, it adds one article per non-zero line that the
 * repository calculates. Subclasses supply only the article type id and the lookup of the source
 * record. Save stamps each article with that type id and the operation id. Unsave and Get then
 * find articles by the same pair.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared.AccountingOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services.AccountingOperations
{
    public abstract class BaseAccountingOperationService : IAccountingOperationService
    {
        protected IAccountingOperationRepository _repository;
        protected IArticleService _articleService;
        protected IAccountingBillService _accountingBillService;
        protected IFinancialYearService _financialYearService;

        /// <summary>
        /// Must return the same value on every call, because Save stamps it on each article and
        /// Unsave and Get match articles by it together with the operation id.
        /// </summary>
        public abstract int AccountingArticleTypeId { get; }
        protected abstract InventoryOperationAccountingInfo GetAccountingInfo(int id);

        public BaseAccountingOperationService(IAccountingOperationRepository repository,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService)
        {
            _repository = repository;
            _articleService = articleService;
            _accountingBillService = accountingBillService;
            _financialYearService = financialYearService;
        }

        public virtual void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {

            // Runs before any bill is created, so the source record's date, owner and description
            // feed both the new bill and every article.
            var accountingInfo = this.GetAccountingInfo(id);

            if (createNewAccountingBill)
            {
                var accountingBill = new AccountingBill
                {
                    Date = accountingInfo.Date,
                    Descriptions = accountingInfo.Descriptions,
                    FinancialYearId = _financialYearService.GetActiveFinancialYear().Id,
                    OwnerUserId = accountingInfo.UserId,
                };

                _accountingBillService.Add(accountingBill);

                // Overwrites the caller's accountingBillId with the new bill's Id, read after Add
                // returns. When createNewAccountingBill is false, the passed id is used as given.
                accountingBillId = accountingBill.Id;
            }

            var legacyArticles = _repository.CalculateAccountingArticles(id);

            // Zero-priced lines are skipped: calculated prices 150, 0 and -150 give two articles,
            // each with ForeignId equal to id.
            foreach (var legacyArticle in legacyArticles.Where(a => a.Price != 0))
            {
                _articleService.Add(new Article
                {
                    AccountId = legacyArticle.AccountId,
                    AccountingBillId = accountingBillId,
                    ArticleTypeId = this.AccountingArticleTypeId,
                    Descriptions = accountingInfo.Descriptions,
                    ForeignId = id,
                    Price = legacyArticle.Price
                });
            }
        }

        public virtual void UnsaveAccountingArticles(int id)
        {
            // Removes only articles matched by type id and operation id. A bill that Save created
            // is left in place.
            _articleService.Delete(this.AccountingArticleTypeId, id);
        }

        public virtual IEnumerable<Article> GetAccountingArticles(int id)
        {
            return _articleService.Get(AccountingArticleTypeId, id);
        }
    }
}
