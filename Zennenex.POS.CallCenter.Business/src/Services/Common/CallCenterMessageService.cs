/*
 * Builds message lists for display and records the outcome of each send attempt on a call-center
 * message. The summary list merges recent messages with every message not yet sent successfully.
 * The two setters update the success flag, last try time and try count that those lists show.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    class CallCenterMessageService : GenericEntityService<CallCenterMessage, ICallCenterMessageRepository>, ICallCenterMessageService
    {
        #region Constructors
        public CallCenterMessageService(ICallCenterMessageRepository repository)
            : base(repository)
        {
        }
        #endregion Constructors

        public List<MessageSummary> GetMessageSummaries(DateTime fromDate, DateTime toDate, int count)
        {
            List<MessageSummary> result = new List<MessageSummary>();

            // Unsent messages are gathered with no date limit, so an old failed message still
            // appears in the list.
            var needToBeProcssedMessages = GetMany(m => m.IsSentSuccessfull == false,
                "Branch")
                .Select(m => new MessageSummary
                {
                    Id = m.Id,
                    BranchId = m.BranchId == null ? 0 : m.BranchId.Value,
                    BranchName = m.Branch.Name,
                    CreateDate = m.CreateDate,
                    ForeignId = m.ForeignId,
                    IsSentSuccessful = m.IsSentSuccessfull,
                    MessageTypeId = m.MessageTypeId,
                    TryCount = m.TryCount
                })
                .ToList();


            // Keeps the count highest ids in the date range, which includes both ends, then
            // reorders them ascending. A missing branch id becomes 0.
            var messages = GetMany(m => m.CreateDate >= fromDate && m.CreateDate <= toDate,
                "Branch")
                .OrderByDescending(m => m.Id)
                .Take(count)
                .OrderBy(m => m.Id)
                .Select(m => new MessageSummary
                {
                    Id = m.Id,
                    BranchId = m.BranchId == null ? 0 : m.BranchId.Value,
                    BranchName = m.Branch.Name,
                    CreateDate = m.CreateDate,
                    ForeignId = m.ForeignId,
                    IsSentSuccessful = m.IsSentSuccessfull,
                    MessageTypeId = m.MessageTypeId,
                    TryCount = m.TryCount
                })
                .ToList();


            result.AddRange(messages);
            // An unsent message is appended only if its id is not already present, and then the
            // whole list is sorted by id. Example: with count 2, in-range ids 3, 5 and 8, and
            // unsent ids 1 and 5, the recent part is 5 and 8. Id 1 is added and 5 is skipped,
            // giving 1, 5, 8.
            result.AddRange(needToBeProcssedMessages.Where(m => !result.Any(m2 => m2.Id == m.Id)));
            result = result.OrderBy(m => m.Id).ToList();
            return result;
        }


        public CallCenterMessage GetFirstNotSentMessage(int branchId)
        {
            // The repository decides which unsent message comes first. This overload is scoped to
            // one branch; the overload below takes no branch argument.
            return _repository.GetFirstNotSentMessage(branchId);
        }

        public CallCenterMessage GetFirstNotSentMessage()
        {
            return _repository.GetFirstNotSentMessage();
        }

        public void SetMessageAsSentSuccessfull(int messageId)
        {
            var object2Save = GetSingle(m => m.Id == messageId);
            if (object2Save == null)
                return;
            object2Save.IsSentSuccessfull = true; 
            object2Save.LastTryDate = DateTime.Now;
            // The try count grows on success as well as on failure, so it counts every attempt.
            object2Save.TryCount++;
            Edit(object2Save);

        }

        public void SetMessageAsSentUnsuccessfull(int messageId, string errorMessage)
        {
            var object2Save = GetSingle(m => m.Id == messageId);
            if (object2Save == null)
                return;
            object2Save.IsSentSuccessfull = false;
            object2Save.LastTryDate = DateTime.Now;
            object2Save.TryCount++;
            // Stores at most the first 3000 characters; a 5000-character error keeps characters 0
            // to 2999.
            object2Save.ErrorMessage = errorMessage.Substring(0, Math.Min(3000, errorMessage.Length));            
            Edit(object2Save);
        }
    }
}
