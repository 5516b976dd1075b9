/*
 * Runs sale-facture inventory routines on LegacyInventoryContext. It derives from the untyped
 * GenericRepository, so it offers no entity CRUD, only id-based calls passed to the context.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class SaleFactureRepository : GenericRepository<LegacyInventoryContext>, ISaleFactureRepository, IInventoryOperationRepository
    {
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
        {
                // Unlike the other methods, this one leaves base.Context outside a using block, so
                // the context is not disposed here.
                return base.Context.CalculateInventoryTransactionsForSaleFacture(id);
        }

        /// <summary>
        /// The Added, Edited and Deleted variants each pass the facture id to the context routine
        /// of the same name inside a using block.
        /// </summary>
        public void WareInventoryProcessAddedFacture(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.WareInventoryProcessAddedFacture(id);
            }
        }

        public void WareInventoryProcessEditedFacture(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.WareInventoryProcessEditedFacture(id);
            }
        }

        public void WareInventoryProcessDeletedFacture(int id)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.WareInventoryProcessDeletedFacture(id);
            }
        }
    }
}
