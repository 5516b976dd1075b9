/*
 * Provides driver traffic invoice records solely through the generic entity repository over
 * DeliveryContext, adding no members.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Data.SqlServer
{
    public class DriverTrafficFactureRepository : GenericEntityRepository<DriverTrafficFacture, DeliveryContext>, IDriverTrafficFactureRepository
    {
    }
    
}
