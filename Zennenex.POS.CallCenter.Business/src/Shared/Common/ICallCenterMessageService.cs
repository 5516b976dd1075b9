/*
 * Contract for outgoing call-center messages: summaries over a date range capped by a count, the
 * first unsent message overall or for one branch, and marking a message sent either successfully
 * or with an error text.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Model.CallCenter;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.POS.CallCenter.Business.Shared.Common
{
    public interface ICallCenterMessageService : IEntityService<CallCenterMessage>
    {
        List<MessageSummary> GetMessageSummaries(DateTime fromDate, DateTime toDate, int count);

        CallCenterMessage GetFirstNotSentMessage(int branchId);

        CallCenterMessage GetFirstNotSentMessage();

        void SetMessageAsSentSuccessfull(int messageId);

        void SetMessageAsSentUnsuccessfull(int messageId, string errorMessage);
    }
}
