/*
 * UtilizableExitAssignment service that puts entity storage, inventory transactions and accounting
 * articles in one interface. It adds container-line helpers and serial numbers per financial year.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    /// <summary>
    /// Unlike ISaleFactureService, it also includes IAccountingOperationService, so these documents
    /// carry accounting articles as well as inventory transactions.
    /// </summary>
    public interface IUtilizableExitAssignmentService : IEntityService<UtilizableExitAssignment>,
        IInventoryOperationService,
        IAccountingOperationService
    {
        void DeleteContainers(int id);
        int GetNewSerialNumber(int financialYearId);
        void UpdateContainers(int p, List<UtilizableExitAssignmentContainer> containers);
        IEnumerable<UtilizableExitAssignmentContainer> GetUtilizableExitAssignmentContainers(int p);
    }
}
