/*
 * Sale facture contract with no generic entity base: it calculates inventory transactions and
 * processes ware inventory for a facture id that was added, edited or deleted.
 */
using System.Data.Entity.Infrastructure;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface ISaleFactureRepository : IInventoryOperationRepository
    {
        void WareInventoryProcessAddedFacture(int id);

        void WareInventoryProcessEditedFacture(int id);

        void WareInventoryProcessDeletedFacture(int id);
    }
}
