/*
 * Entity service for UpgradeLog records, inheriting all its behaviour from GenericEntityService
 * over IUpgradeLogRepository; ModuleInitializer binds it to IUpgradeLogService.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.OnlineUpdate;
using Zennenex.POS.UpdateManager.Data.Shared;
using Zennenex.POS.UpdateManager.Shared;

namespace Zennenex.POS.UpdateManager.Services
{
    public class UpgradeLogService : GenericEntityService<UpgradeLog, IUpgradeLogRepository>, IUpgradeLogService
    {
        public UpgradeLogService(IUpgradeLogRepository repository) : base(repository)
        { }
    }
}
