/*
 * Handles purchase factures beyond the inherited generic repository. Each operation opens a
 * context from base.Context inside a using block and passes the id to a matching context routine.
 * The serial-number lookup is the exception: it queries PurchaseFactures directly.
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
    public class PurchaseFactureRepository : GenericEntityRepository<PurchaseFacture, LegacyInventoryContext>, IPurchaseFactureRepository, IInventoryOperationRepository, IAccountingOperationRepository
    {
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.CalculateInventoryTransactionsForPurchaseFacture(id);
            }
        }

        public List<LegacyArticle> CalculateAccountingArticles(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.CalculateAccountingArticlesForPurchaseFacture(id);
            }
        }

        /// <summary>
        /// Removes the containers of facture id through one context call rather than through
        /// per-row deletes.
        /// </summary>
        public void DeleteContainers(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.DeletePurchaseFactureContainers(id);
            }   
        }

      

        public int GetNewSerialNumber(int financialYearId)
        {
            var max = 0;

            using (LegacyInventoryContext context = base.Context)
            {
                try
                {
                    // Max over a year with no factures throws, and the empty catch swallows any
                    // error, which leaves max at 0 so the first serial is 1. Existing serials 3
                    // and 7 give 8.
                    max = context.PurchaseFactures.Where(p => p.FinancialYearId == financialYearId).Max(f => f.SerialNumber);
                }
                catch
                {
                }

                return max + 1;
            }


        }

   

    }
}
