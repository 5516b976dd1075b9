namespace Zennenex.POS.CallCenter.Data.Shared
{
    using Zennenex.Infrastructure.Data;
    using Zennenex.POS.Model.CallCenter;

    /// <summary>
    /// Marker interface for reject reasons, bound to its own implementation.
    /// </summary>
    public interface ICallCenterRejectReasonRepository : IEntityRepository<CallCenterRejectReason>
    {
    }
}
