/*
 * Gives driver traffic records the generic entity service's behavior unchanged; the container
 * supplies the repository, which the constructor hands to the base class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Services
{
    internal class DriverTrafficService : GenericEntityService<DriverTraffic, IDriverTrafficRepository>, IDriverTrafficService
    {
        public DriverTrafficService(IDriverTrafficRepository repository) : base(repository)
        {
        }
    }
}
