/*
 * Sale-facture inventory service with hooks for a facture that was added, edited or deleted, each
 * keyed by facture id.
 */
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface ISaleFactureService : IInventoryOperationService
    {
        void WareInventoryProcessAddedFacture(int id);
        void WareInventoryProcessEditedFacture(int id);
        void WareInventoryProcessDeletedFacture(int id);
    }

}
