/*
 * Contract for storing CallCenterIncomingMessage records: add, update, list, get by id, and
 * delete.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterIncomingMessageService
    {
        CallCenterIncomingMessage Add(CallCenterIncomingMessage message);
        CallCenterIncomingMessage Update(CallCenterIncomingMessage message);
        List<CallCenterIncomingMessage> GetAll();
        CallCenterIncomingMessage Get(int id);
        /// <summary>
        /// Deletion takes the message id, not a message instance.
        /// </summary>
        void Delete(int incomingMessageId);
    }
}
