/*
 * Repository for CostFacture entities that adds three operations, each passing a cost facture id
 * straight to a matching LegacyInventoryContext method. Each one opens Context in a using block,
 * so the context is disposed as soon as the call returns, and results reach the caller only as the
 * already-built list.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class CostFactureRepository : GenericEntityRepository<CostFacture, LegacyInventoryContext>, ICostFactureRepository
    {
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
        {
            using (var context = this.Context)
            {
                return context.CalculateInventoryTransactionsForCostFacture(id);
            }
        }
        public List<LegacyArticle> CalculateAccountingArticles(int id)
        {
            using (var context = this.Context)
            {
                return context.CalculateAccountingArticlesForCostFacture(id);
            }
        }
        /// <summary>
        /// Removes the containers of the cost facture with this id and reports nothing back, not
        /// even how many rows were affected.
        /// </summary>
        public void DeleteContainers(int id)
        {
            using (var context = this.Context)
            {
                context.DeleteCostFactureContainers(id);
            }
        }
    }
}
