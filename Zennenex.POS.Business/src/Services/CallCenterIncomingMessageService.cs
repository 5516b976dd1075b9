/*
 * Wraps the incoming call-center message repository: it adds, updates, deletes and fetches
 * messages, and selects them by server facture id or by pending type. Each instance builds its own
 * repository over a new context from the configured connection string, and each query filters the
 * repository's full GetAll set.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Model.CallCenter;
using CallCenterIncomingMessage = Zennenex.POS.Model.CallCenterIncomingMessage;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterIncomingMessageService : ICallCenterIncomingMessageService
    {
        private ICallCenterIncomingMessageRepository _repository;

        public CallCenterIncomingMessageService()
        {
            _repository = new CallCenterIncomingMessageRepository(new ZennenexPosEntities(Settings.ConnectionString));
        }

        public CallCenterIncomingMessage Add(CallCenterIncomingMessage message)
        {
            return _repository.Add(message);
        }

        public CallCenterIncomingMessage Update(CallCenterIncomingMessage message)
        {
            return _repository.Update(message);
        }

        public List<CallCenterIncomingMessage> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public CallCenterIncomingMessage Get(int id)
        {
            return _repository.Get(id);
        }

        public CallCenterIncomingMessage GetNotProcessedMessage(int serverId)
        {
            // Matches on ServerFactureId alone and returns the first match, or null when none
            // exists.
            return _repository.GetAll().Where(m => m.ServerFactureId == serverId).FirstOrDefault();
        }

        public void Delete(int incomingMessageId)
        {
            _repository.Delete(incomingMessageId);
        }


        public List<CallCenterIncomingMessage> Get(PendingTypes pendingType)
        {
            // Compares the stored PendingTypeId with the enum's underlying integer, so the
            // PendingTypes values must stay in step with the stored ids.
            return _repository.GetAll().Where(m => m.PendingTypeId == (int)pendingType).ToList();
        }
    }
}
