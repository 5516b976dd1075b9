/*
 * Serves traffic types through the generic entity service with no added behavior; the container
 * supplies the repository, which the constructor hands to the base class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Services
{
    internal class TrafficTypeService : GenericEntityService<TrafficType, ITrafficTypeRepository>, ITrafficTypeService
    {
        public TrafficTypeService(ITrafficTypeRepository repository) : base(repository)
        {
        }
    }
}
