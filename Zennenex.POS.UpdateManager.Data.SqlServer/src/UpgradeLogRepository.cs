/*
 * Upgrade log repository whose data access methods all come from the generic base typed to the
 * online update context.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.OnlineUpdate;
using Zennenex.POS.UpdateManager.Data.Shared;

namespace Zennenex.POS.UpdateManager.Data.SqlServer
{
    public class UpgradeLogRepository: GenericEntityRepository<UpgradeLog, OnlineUpdateContext>, IUpgradeLogRepository
    {
    }
}
