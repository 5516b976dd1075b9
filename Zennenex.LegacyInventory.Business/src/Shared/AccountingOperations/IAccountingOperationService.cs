/*
 * Contract for saving and unsaving the accounting articles of one inventory document, identified
 * by id, and for reading those articles back.
 */
using Zennenex.POS.Model.Accounting.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared.AccountingOperations
{
    public interface IAccountingOperationService
    {
        int AccountingArticleTypeId { get; }
        void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId);
        void UnsaveAccountingArticles(int id);
        IEnumerable<Article> GetAccountingArticles(int id);
    }
}
