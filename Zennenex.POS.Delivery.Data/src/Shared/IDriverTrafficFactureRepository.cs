using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Data.Shared
{
    /// <summary>
    /// Declares no members beyond IEntityRepository for DriverTrafficFacture.
    /// </summary>
    public interface IDriverTrafficFactureRepository : IEntityRepository<DriverTrafficFacture>
    {
    }
}
