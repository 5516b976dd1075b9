/*
 * Return-purchase-facture service with the same shape as the purchase-facture one: entity storage,
 * inventory and accounting operations, container helpers and serial numbers per year.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IReturnPurchaseFactureService : IEntityService<ReturnPurchaseFacture>,
        IInventoryOperationService,
        IAccountingOperationService
    {
        void DeleteContainers(int id);
        /// <summary>
        /// A new serial number is requested for a given financial year id.
        /// </summary>
        int GetNewSerialNumber(int financialYearId);
        void UpdateContainers(int p, List<ReturnPurchaseFactureContainer> containers);
        IEnumerable<ReturnPurchaseFactureContainer> GetReturnPurchaseFactureContainers(int p);
    }
}
