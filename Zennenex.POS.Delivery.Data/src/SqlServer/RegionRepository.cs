/*
 * Adds a region insert that keeps the caller's Id. The stored procedure writes the row, then the
 * same context reads it back by Id before it is disposed.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using System.Linq;

namespace Zennenex.POS.Delivery.Data.SqlServer
{
    public class RegionRepository : GenericEntityRepository<Region, DeliveryContext>,
                                            IRegionRepository
    {
        public Region AddWithIdentity(Region entity)
        {
            using (var context = this.Context)
            {
                context.InsertRegionWithIdentity(entity);

                // FirstOrDefault yields null if no row with that Id is found after the insert.
                return context.Regions.Where(r => r.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
