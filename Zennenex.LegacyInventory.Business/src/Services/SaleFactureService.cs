/*
 * Gates sale-facture inventory work behind global settings. Posting inventory transactions runs
 * only when LegacyInventoryIsEnableForSaleFacture is on, and the three ware-inventory calls run
 * only when WareInventoryIsActive is on. Removal and lookup of transactions are not gated. Unlike
 * the purchase services, it does not derive from the generic entity service and records no saved
 * flag or date on the facture.
 */
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Services.InventoryOperations;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using Zennenex.POS.SettingController.Business.Shared;

namespace Zennenex.LegacyInventory.Business.Services
{
    /// <summary>
    /// Holds its own repository field, because there is no base class to supply one.
    /// </summary>
    public class SaleFactureService : ISaleFactureService
    {
        private IInventoryOperationService _inventoryOperationService;
        private ISaleFactureRepository _repository;
        private ISettingControllerService _settingControllerService;

        /// <summary>
        /// The inventory handler is created here with the same repository that is kept for the
        /// ware-inventory calls.
        /// </summary>
        public SaleFactureService(ISaleFactureRepository repository,
            BaseInventory.Business.Shared.IInventoryTransactionService inventoryTransactionService,
            ISettingControllerService settingControllerService)
        {
            // Init inventory operation handler
            this._inventoryOperationService = new SaleFactureInventoryOperationService(repository, inventoryTransactionService);
            
            this._repository = repository;
            this._settingControllerService = settingControllerService;
        }

        #region IInventoryOperationService Members

        /// <summary>
        /// When the setting is off, the call returns silently and posts nothing.
        /// </summary>
        public void AddInventoryTransactions(int id)
        {
            if (!this._settingControllerService.GlobalSettings.LegacyInventoryIsEnableForSaleFacture)
                return;

            this._inventoryOperationService.AddInventoryTransactions(id);
        }

        /// <summary>
        /// Not gated by any setting, so it runs even when posting is disabled.
        /// </summary>
        public void RemoveInventoryTransactions(int id)
        {
            this._inventoryOperationService.RemoveInventoryTransactions(id);
        }

        public List<POS.Model.BaseInventory.EntityModels.InventoryTransaction> GetInventoryTransactions(int id)
        {
            return this._inventoryOperationService.GetInventoryTransactions(id);
        }

        #endregion

        #region Ware Inventory Methods
               
        /// <summary>
        /// Each of these three methods checks WareInventoryIsActive on every call and returns
        /// without effect when it is off; otherwise it hands the facture id to the matching
        /// repository method.
        /// </summary>
        public void WareInventoryProcessAddedFacture(int id)
        {
            if (!this._settingControllerService.GlobalSettings.WareInventoryIsActive)
                return;

            this._repository.WareInventoryProcessAddedFacture(id);
        }

        public void WareInventoryProcessEditedFacture(int id)
        {
            if (!this._settingControllerService.GlobalSettings.WareInventoryIsActive)
                return;

            this._repository.WareInventoryProcessEditedFacture(id);
        }

        public void WareInventoryProcessDeletedFacture(int id)
        {
            if (!this._settingControllerService.GlobalSettings.WareInventoryIsActive)
                return;

            this._repository.WareInventoryProcessDeletedFacture(id);
        }
        
        #endregion

    }
}
