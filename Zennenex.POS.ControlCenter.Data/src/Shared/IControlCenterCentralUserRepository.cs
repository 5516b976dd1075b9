using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Data.Shared
{
    /// <summary>
    /// Adds no members; SqlServerInitializer binds it to ControlCenterCentralUserRepository.
    /// </summary>
    public interface IControlCenterCentralUserRepository : IEntityRepository<ControlCenterCentralUser>
    {
    }
}
