/*
 * Repository for ExitAssignment entities. Three of its methods forward an exit assignment id to
 * LegacyInventoryContext calculation and container-delete methods, each inside a context that is
 * disposed when the call ends. GetNewSerialNumber numbers assignments separately within each
 * financial year.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ExitAssignmentRepository : GenericEntityRepository<ExitAssignment, LegacyInventoryContext>, IExitAssignmentRepository
    {
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
        {
            using (var context = this.Context)
            {
                return context.CalculateInventoryTransactionsForExitAssignment(id);
            }
        }
        public List<LegacyArticle> CalculateAccountingArticles(int id)
        {
            using (var context = this.Context)
            {
                return context.CalculateAccountingArticlesForExitAssignment(id);
            }
        }
        public void DeleteContainers(int id)
        {
            using (var context = this.Context)
            {
                context.DeleteExitAssignmentContainers(id);
            }
        }
        /// <summary>
        /// Takes the highest SerialNumber among exit assignments of the given financial year and
        /// adds one; for example, existing serials 3 and 7 give 8.
        /// </summary>
        public int GetNewSerialNumber(int financialYearId)
        {
            var lastserial = 0;
            using (var context = this.Context)
            {
                // Max over no matching rows throws, and this empty catch swallows that or any
                // other exception, so lastserial stays 0 and the result is 1.
                try
                {
                    lastserial = context.ExitAssignments.Where(p => p.FinancialYearId == financialYearId)
                        .Max(f => f.SerialNumber);
                }
                catch
                {
                }
            }
            return lastserial + 1;
        }
    }
}
