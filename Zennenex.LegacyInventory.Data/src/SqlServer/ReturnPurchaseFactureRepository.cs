/*
 * Mirrors the purchase facture repository for return purchase factures. Inventory transactions,
 * accounting articles and container deletion each open a context from base.Context in a using
 * block and call a return-specific context routine. The serial lookup reads ReturnPurchaseFactures
 * instead.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.LegacyInventory.Data.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ReturnPurchaseFactureRepository : GenericEntityRepository<ReturnPurchaseFacture, LegacyInventoryContext>, IReturnPurchaseFactureRepository, IInventoryOperationRepository, IAccountingOperationRepository
    {
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.CalculateInventoryTransactionsForReturnPurchaseFacture(id);
            }
        }

        public List<LegacyArticle> CalculateAccountingArticles(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.CalculateAccountingArticlesForReturnPurchaseFacture(id);
            }
        }

        /// <summary>
        /// A single context routine handles container removal for the given return facture id.
        /// </summary>
        public void DeleteContainers(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.DeleteReturnPurchaseFactureContainers(id);
            }
        }

     

        public int GetNewSerialNumber(int financialYearId)
        {
            var max = 0;

            using (LegacyInventoryContext context = base.Context)
            {
                try
                {
                    // Numbering is kept per financial year. No rows, or any failure, leaves max at
                    // 0 and yields 1. Existing serials 1 and 5 yield 6, so gaps are not refilled.
                    max = context.ReturnPurchaseFactures.Where(p => p.FinancialYearId == financialYearId).Max(f => f.SerialNumber);
                }
                catch
                {
                }

                return max + 1;
            }
        }

    

       
    }
}
