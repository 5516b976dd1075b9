/*
 * Declares the driver repository: generic entity access plus stored-procedure operations for
 * delivery totals, driver state, bulk invoice assignment and table layout.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Delivery.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Delivery.Data.Shared
{
    public interface IDriverRepository : IEntityRepository<Driver>
    {
        /// <summary>
        /// A null driverId is sent to the database as NULL.
        /// </summary>
        List<CourierDeliveryInfo> GetFactureOutputDeliveryInfo(int? driverId = null);
        void UpdateFactureOutputState(int id, int factureOutputState, int factureId);
        void AssignAllInvoicesToDriver(int driverId, List<int> notAssignInvoiceIdListToDriver);
        void UpdateShapeAndLocation(int tableId, int locationX, int locationY, int shape);
    }
}
