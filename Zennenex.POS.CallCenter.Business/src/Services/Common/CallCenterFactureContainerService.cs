/*
 * Exposes CallCenterFactureContainer records through the inherited GenericEntityService operations
 * with no logic of its own; the constructor only passes the injected container repository to the
 * base class.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;
using System.Linq.Expressions;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    class CallCenterFactureContainerService:GenericEntityService<CallCenterFactureContainer, ICallCenterFactureContainerRepository> ,ICallCenterFactureContainerService
    {

        public CallCenterFactureContainerService(ICallCenterFactureContainerRepository repository)
            : base(repository)
        {
        }
    }
}
