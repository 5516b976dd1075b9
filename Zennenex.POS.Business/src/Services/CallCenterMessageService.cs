/*
 * Manages the outgoing call-center message queue: messages are read in ascending Id order, and
 * each send attempt is recorded by marking the message successful or not, stamping the try time
 * and counting the try. GetFirstNotSentMessage picks the next message to send, for one branch or
 * for all, and a message stays eligible until SetMessageAsSentSuccessfull runs for it.
 * GetMessageSummaries builds a monitoring list from recent messages plus every unsent one.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Model.CallCenter;
using CallCenterMessage = Zennenex.POS.Model.CallCenterMessage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterMessageService : ICallCenterMessageService
    {
        private ICallCenterMessageRepository _repository;

        public CallCenterMessageService()
        {
            _repository = new CallCenterMessageRepository(new ZennenexPosEntities(Settings.ConnectionString));
        }

        public CallCenterMessage Add(CallCenterMessage message)
        {
            return _repository.Add(message);
        }

        public CallCenterMessage Update(CallCenterMessage message)
        {
            return _repository.Update(message);
        }

        public List<CallCenterMessage> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public CallCenterMessage Get(int id)
        {
            return _repository.Get(id);
        }

        public CallCenterMessage GetFirstNotSentMessage(int branchId)
        {
            // The lowest Id among this branch's unsent messages comes first, so messages go out in
            // Id order and a failed message keeps its place at the head until it succeeds.
            return _repository.GetAll().Where(m => m.BranchId == branchId && m.IsSentSuccessfull == false).OrderBy(m => m.Id).FirstOrDefault();
        }

        public void SetMessageAsSentSuccessfull(int messageId)
        {
            var message = _repository.GetAll().Where(m => m.Id == messageId).FirstOrDefault();

            if (message == null)
                return;

            message.IsSentSuccessfull = true;
            message.LastTryDate = DateTime.Now;
            // Counts this last attempt too, so TryCount is the total number of attempts;
            // ErrorMessage from an earlier failure is left as it was.
            message.TryCount++;

            _repository.Update(message);
        }

        public void SetMessageAsSentUnsuccessfull(int messageId, string errorMessage)
        {
            var message = _repository.GetAll().Where(m => m.Id == messageId).FirstOrDefault();

            if (message == null)
                return;

            // Leaves the message unsent so GetFirstNotSentMessage returns it again, with this
            // attempt's error replacing any earlier one.
            message.IsSentSuccessfull = false;
            message.LastTryDate = DateTime.Now;
            message.TryCount++;
            message.ErrorMessage = errorMessage;

            _repository.Update(message);
        }

        public List<MessageSummary> GetMessageSummaries(DateTime fromDate, DateTime toDate, int count)
        {
            var result = new List<MessageSummary>();

            // Every unsent message, whatever its date, so failures stay visible even outside the
            // requested range; a null BranchId is shown as 0.
            var tempFirstNotSuccessful = _repository.GetAll()
                .Where(m => m.IsSentSuccessfull == false)
                .Select(m => new MessageSummary()
                {
                    Id = m.Id,
                    BranchId = m.BranchId ?? 0,
                    BranchName = m.Branch.Name,
                    CreateDate = m.CreateDate,
                    ForeignId = m.ForeignId,
                    IsSentSuccessful = m.IsSentSuccessfull, 
                    MessageTypeId = m.MessageTypeId, 
                    TryCount = m.TryCount
                }).ToList();

            // Takes the count highest Ids within the inclusive date range, then reorders them
            // ascending; with count 0 this part is empty.
            var tempLast = _repository.GetAll()
                .Where(m => m.CreateDate >= fromDate && m.CreateDate <= toDate)
                .OrderByDescending(m => m.Id)
                .Take(count).OrderBy(m => m.Id)
                .Select(m => new MessageSummary()
                {
                    Id = m.Id,
                    BranchId = m.BranchId ?? 0,
                    BranchName = m.Branch.Name,
                    CreateDate = m.CreateDate,
                    ForeignId = m.ForeignId,
                    IsSentSuccessful = m.IsSentSuccessfull,
                    MessageTypeId = m.MessageTypeId,
                    TryCount = m.TryCount
                }).ToList();

            result.AddRange(tempLast);
            // Adds unsent messages not already present; e.g. with count 3, range ids 10 to 15 and
            // unsent ids 4 and 14, tempLast is 13, 14, 15, only 4 is added, and the sorted result
            // is 4, 13, 14, 15.
            result.AddRange(tempFirstNotSuccessful.Where(m => !result.Where(m2 => m2.Id == m.Id).Any()));

            result = result.OrderBy(m => m.Id).ToList();

            return result;
        }





        /// <summary>
        /// Same as the branch overload but across all branches, including messages with no
        /// BranchId.
        /// </summary>
        public CallCenterMessage GetFirstNotSentMessage()
        {
            return _repository.GetAll().Where(m => m.IsSentSuccessfull == false).OrderBy(m => m.Id).FirstOrDefault();
        }
    }
}
