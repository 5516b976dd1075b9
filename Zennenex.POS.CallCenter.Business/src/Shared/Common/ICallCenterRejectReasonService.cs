using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Shared.Common
{
    /// <summary>
    /// Adds nothing to the generic entity service for reject reasons.
    /// </summary>
    public interface ICallCenterRejectReasonService : IEntityService<CallCenterRejectReason>
    {
    }
}
