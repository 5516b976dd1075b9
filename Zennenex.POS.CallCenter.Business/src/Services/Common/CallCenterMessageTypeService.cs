/*
 * Provides the generic entity operations for call-center message types through the shared base
 * service and the message type repository, with no behavior of its own.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    class CallCenterMessageTypeService : GenericEntityService<CallCenterMessageType, ICallCenterMessageTypeRepository>, ICallCenterMessageTypeService
    {
        #region Constructors
        public CallCenterMessageTypeService(ICallCenterMessageTypeRepository repository)
            : base(repository)
        {
        }
        #endregion Constructors
    }
}
