using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.OnlineUpdate;

namespace Zennenex.POS.UpdateManager.Shared
{
    /// <summary>
    /// Declares no members of its own; every operation comes from IEntityService&lt;UpgradeLog&gt;.
    /// </summary>
    public interface IUpgradeLogService : IEntityService<UpgradeLog>
    {
    }
}
