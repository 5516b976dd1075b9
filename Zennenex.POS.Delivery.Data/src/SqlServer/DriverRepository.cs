/*
 * Implements the driver operations by forwarding each call unchanged to the matching
 * DeliveryContext method inside a using block, so the context taken from Context is disposed after
 * every call. Each forwarded method opens and closes its own SqlConnection for that call alone.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Delivery.Data.SqlServer
{
    public class DriverRepository : GenericEntityRepository<Driver, DeliveryContext>, IDriverRepository
    {
        public List<CourierDeliveryInfo> GetFactureOutputDeliveryInfo(int? driverId = null)
        {
            using (var context = this.Context)
            {

                // driverId reaches the procedure as @FactureOutputId; null becomes NULL.
                return context.GetFactureOutputDeliveryInfo(driverId);
            }
        }

        public void UpdateFactureOutputState(int id, int factureOutputState, int factureId)
        {
            using (var context = this.Context)
            {
                context.UpdateFactureOutputState(id, factureOutputState, factureId);

            }
        }

        public void AssignAllInvoicesToDriver(int driverId, List<int> notAssignInvoiceIdListToDriver)
        {
            using (var context = this.Context)
            {
                // A null list, like any other failure, arrives here as a plain Exception carrying
                // only the original message.
                context.AssignAllInvoicesToDriver(driverId, notAssignInvoiceIdListToDriver);

            }
        }

        public void UpdateShapeAndLocation(int tableId, int locationX, int locationY, int shape)
        {
            using (var context = this.Context)
            {
                context.UpdateShapeAndLocation(tableId, locationX, locationY, shape);

            }
        }
    }
}
