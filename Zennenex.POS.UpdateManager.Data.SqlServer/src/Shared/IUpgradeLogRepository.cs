using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.OnlineUpdate;

namespace Zennenex.POS.UpdateManager.Data.Shared
{
    public interface IUpgradeLogRepository : IEntityRepository<UpgradeLog>
    {
    }
}
