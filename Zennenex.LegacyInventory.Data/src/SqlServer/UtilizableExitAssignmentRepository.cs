/*
 * Handles utilizable exit assignments. Inventory transactions, accounting articles and container
 * removal each pass the id to a dedicated context routine inside a using block over base.Context.
 * New serial numbers come from the largest SerialNumber in the given financial year.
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
    public class UtilizableExitAssignmentRepository : GenericEntityRepository<UtilizableExitAssignment, LegacyInventoryContext>, IUtilizableExitAssignmentRepository, IInventoryOperationRepository, IAccountingOperationRepository
    {
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.CalculateInventoryTransactionsForUtilizableExitAssignment(id);
            }
        }

        /// <summary>
        /// Returns the accounting articles that the context computes for this assignment id.
        /// </summary>
        public List<LegacyArticle> CalculateAccountingArticles(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.CalculateAccountingArticlesForUtilizableExitAssignment(id);
            }
        }

        public void DeleteContainers(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.DeleteUtilizableExitAssignmentContainers(id);
            }
        }

        public int GetNewSerialNumber(int financialYearId)
        {
            var max = 0;

            using (LegacyInventoryContext context = base.Context)
            {
                try
                {
                    // A year with no assignments makes Max throw, and the bare catch absorbs that
                    // and any other error, so the result falls back to 1. A year whose highest
                    // serial is 12 gets 13.
                    max = context.UtilizableExitAssignments.Where(p => p.FinancialYearId == financialYearId).Max(f => f.SerialNumber);
                }
                catch
                {
                }

                return max + 1;
            }


        }
    }
}
