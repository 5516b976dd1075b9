/*
 * Declares one call that computes the list of accounting articles for a single record, given its
 * integer id.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Data.Shared.AccountingOperations
{
    public interface IAccountingOperationRepository
    {
        List<LegacyArticle> CalculateAccountingArticles(int id);
    }
}
