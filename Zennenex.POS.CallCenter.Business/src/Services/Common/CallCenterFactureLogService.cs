/*
 * Exposes CallCenterFactureLog records through the inherited GenericEntityService operations;
 * CallCenterFactureService writes its event entries through this service. The constructor only
 * forwards the repository to the base.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;
using System.Linq.Expressions;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    class CallCenterFactureLogService:GenericEntityService<CallCenterFactureLog, ICallCenterFactureLogRepository> ,ICallCenterFactureLogService
    {
        public CallCenterFactureLogService(ICallCenterFactureLogRepository repository)
            : base(repository)
        {
        }
    }
}
