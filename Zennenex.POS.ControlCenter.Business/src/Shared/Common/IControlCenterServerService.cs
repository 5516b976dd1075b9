using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    /// <summary>
    /// Declares no members of its own; the separate type lets DI resolve this entity's service.
    /// </summary>
    public interface IControlCenterServerService : IEntityService<ControlCenterServer>
    {
    }
}
