/*
 * Declares lookups for the first unsent call-center message, either within one branch or across
 * all branches.
 */
namespace Zennenex.POS.CallCenter.Data.Shared
{
    using Zennenex.Infrastructure.Data;
    using Zennenex.POS.Model.CallCenter;

    public interface ICallCenterMessageRepository : IEntityRepository<CallCenterMessage>
    {
        CallCenterMessage GetFirstNotSentMessage(int branchId);

        CallCenterMessage GetFirstNotSentMessage();
    }
}
