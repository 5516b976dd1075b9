/*
 * Looks up and removes call-center incoming message records on top of the shared generic entity
 * service.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    class CallCenterIncomingMessageService : GenericEntityService<CallCenterIncomingMessage, ICallCenterIncomingMessageRepository>, ICallCenterIncomingMessageService
    {
        #region Constructors
        public CallCenterIncomingMessageService(ICallCenterIncomingMessageRepository repository)
            : base(repository)
        {
        }
        #endregion Constructors

        
        public CallCenterIncomingMessage GetNotProcessedMessage(int serverId)
        {
            // Matches on ServerFactureId alone; no processed flag is part of the filter.
            return GetSingle(m => m.ServerFactureId == serverId);
        }

        public void Delete(int id)
        {
            // Finds the message by id and passes it to the inherited Delete. An unknown id does
            // nothing.
            var object2Delete = GetSingle(m => m.Id == id);
            if (object2Delete != null)
                Delete(object2Delete);
        }
    }
}
