/*
 * Exit-assignment service that joins entity storage with inventory and accounting operations. It
 * adds helpers for the assignment's container lines and for serial numbering per financial year.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IExitAssignmentService : IEntityService<ExitAssignment>,
        IInventoryOperationService,
        IAccountingOperationService
    {
        void DeleteContainers(int id);
        /// <summary>
        /// Serial numbers are requested per financial year id.
        /// </summary>
        int GetNewSerialNumber(int financialYearId);
        void UpdateContainers(int p, List<ExitAssignmentContainer> containers);
        IEnumerable<ExitAssignmentContainer> GetExitAssignmentContainers(int p);
    }
}
