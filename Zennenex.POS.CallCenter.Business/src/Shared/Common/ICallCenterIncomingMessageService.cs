/*
 * Contract for incoming messages on top of IEntityService: fetch one not yet processed for a
 * server id, or delete one by id.
 */
using Zennenex.POS.Model.CallCenter;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.POS.CallCenter.Business.Shared.Common
{
    public interface ICallCenterIncomingMessageService : IEntityService<CallCenterIncomingMessage>
    {
        CallCenterIncomingMessage GetNotProcessedMessage(int serverId);

        void Delete(int id);
    }
}
