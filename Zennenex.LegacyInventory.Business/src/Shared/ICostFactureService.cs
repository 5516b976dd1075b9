/*
 * Cost-facture service that combines entity storage with inventory-transaction and
 * accounting-article operations, so one object handles a cost facture's stock and ledger effects
 * by id.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface ICostFactureService : IEntityService<CostFacture>,
        IInventoryOperationService,
        IAccountingOperationService
    {
        void DeleteContainers(int id);
    }
}
