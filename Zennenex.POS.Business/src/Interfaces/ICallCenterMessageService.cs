/*
 * Contract for storing outgoing CallCenterMessage records, with add, update and reads.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ICallCenterMessageService
    {
        CallCenterMessage Add(CallCenterMessage message);

        CallCenterMessage Update(CallCenterMessage message);

        List<CallCenterMessage> GetAll();

        CallCenterMessage Get(int id);

        /// <summary>
        /// Returns the first message for the given branch that has not yet been sent.
        /// </summary>
        CallCenterMessage GetFirstNotSentMessage(int branchId);
    }
}
