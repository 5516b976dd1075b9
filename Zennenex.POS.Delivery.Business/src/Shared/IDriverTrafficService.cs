using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Business.Shared
{
    /// <summary>
    /// Declares no members beyond IEntityService for DriverTraffic.
    /// </summary>
    public interface IDriverTrafficService : IEntityService<DriverTraffic>
    {
    }
}
