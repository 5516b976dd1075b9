/*
 * Manages call-center factures and keeps a per-branch status row, an event log and an outgoing
 * message in step with each change. Add, EditWithContainers, DeleteFacture and ChangeFactureBranch
 * first change the facture, then record the event. Recording creates, updates or flags a status
 * row, writes a CallCenterFactureLog with an event type, and queues a CallCenterMessage for the
 * branch. The private facture* helpers hold that bookkeeping. Navigation methods walk factures by
 * neighbouring ids, and reads reload a facture with its containers, wares and descriptions.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;
using System;
using System.Linq.Expressions;
using Zennenex.POS.Model.CallCenter.DTO;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    class CallCenterFactureService : GenericEntityService<CallCenterFacture, ICallCenterFactureRepository>, ICallCenterFactureService
    {
        /// <summary>
        /// Collaborators for the status, log and message records written after each facture change.
        /// </summary>
        private ICallCenterFactureStatusService _factureStatusService;
        private ICallCenterFactureLogService _factureLogService;
        private ICallCenterMessageService _messageService;

        public CallCenterFactureService(ICallCenterFactureRepository repository,
            ICallCenterFactureStatusService factureStatusService,
            ICallCenterFactureLogService factureLogService,
            ICallCenterMessageService messageService)
            : base(repository)
        {
            _factureStatusService = factureStatusService;
            _factureLogService = factureLogService;
            _messageService = messageService;
        }

        /// <summary>
        /// Stores the facture, then records it as added for its branch; factureAdded reads
        /// entity.Id after base.Add, so it relies on the add leaving the new Id on the entity.
        /// </summary>
        public override CallCenterFacture Add(CallCenterFacture entity)
        {
            var ccFacture = base.Add(entity);
            factureAdded(entity.Id);
            return ccFacture;
        }

        public CallCenterFacture EditWithContainers(CallCenterFacture entity)
        {
            // Existing container rows are removed first and the incoming containers are then
            // written, so the entity's containers replace the stored ones rather than being merged
            // with them.
            _repository.DeleteFactureContainers(entity.Id);
            foreach (var container in entity.CallCenterFactureContainers)
            {
                container.CallCenterFactureId = entity.Id;
                // A zero Id makes each container a new record rather than an update of a row just
                // deleted.
                container.Id = 0;
                foreach (var containerDescription in container.CallCenterFactureContainerDescriptions)
                {
                    containerDescription.CallCenterFactureContainerId = container.Id;
                    // Descriptions are reset to Id 0 for the same reason, so they are written as
                    // new rows too.
                    containerDescription.Id = 0;
                }
            }
            // factureEdited runs only after the repository write, and the result is reloaded with
            // its containers, wares and descriptions.
            var facture=_repository.EditWithContainers(entity);
            factureEdited(entity.Id);
            return GetSingle(f=>f.Id==facture.Id, new string[] {"CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
        }

        /// <summary>
        /// Soft-deletes: the facture and its active status get IsDeleted and DeleteDate instead of
        /// being removed. A FactureDeleted log entry and message then go to the branch named on the
        /// status row. The status, log and message steps match factureDeleted; this method also
        /// flags the facture itself. The returned facture is reloaded with its containers.
        /// </summary>
        public CallCenterFacture DeleteFacture(int factureId)
        {
            var facture= GetSingle(f => f.Id == factureId);
            facture.IsDeleted = true;
            facture.DeleteDate = DateTime.Now;
            Edit(facture);
            var status = _factureStatusService.GetActiveFactureStatus(factureId);
            status.IsDeleted = true;
            status.DeleteDate = DateTime.Now;
            _factureStatusService.Edit(status);
            var branchId = status.BranchId;
            _factureLogService.Add(new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int) CallCenterEventTypes.FactureDeleted,
                Date = DateTime.Now,
                BranchId = branchId
            });
            _messageService.Add(new CallCenterMessage()
            {
                MessageTypeId = (int) CallCenterMessageTypes.FactureDeleted,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId=branchId
            });
            return GetSingle(f => f.Id == factureId, new string[] { "CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
        }

        /// <summary>
        /// Asks the repository for the last facture id and loads that facture with its containers,
        /// wares and descriptions.
        /// </summary>
        public CallCenterFacture GetLastFacture(int userId)
        {
            var lastFactureId = _repository.GetLastFactureId();
            return _repository.GetSingle(f => f.Id == lastFactureId,
                new string[] { "CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
        }

        public CallCenterFacture GetPreviousFacture(int userId, int currentFactureId)
        {
            CallCenterFacture facture = null;
            var previousFactureId = currentFactureId - 1;
            // Walks down from the id below the current one until a facture is found or the id
            // reaches 0, so missing ids are skipped. Example: current 10 with 9 and 8 missing
            // queries 9, 8, 7 and returns 7; current 1 runs no query and returns null.
            while (facture == null & previousFactureId > 0)
            {
                facture = _repository.GetSingle(f => f.Id == previousFactureId,
                    new string[] { "CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
                previousFactureId--;
            }
            return facture;
        }

        /// <summary>
        /// Only the single next id is tried: current 10 queries 11 and returns null when no facture
        /// has that id.
        /// </summary>
        public CallCenterFacture GetNextFactureService(int userId, int currentFactureId)
        {
            CallCenterFacture facture = null;
            var nextFactureId = currentFactureId + 1;
            facture = _repository.GetSingle(f => f.Id == nextFactureId,
                new string[] { "CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
            return facture;
        }

        /// <summary>
        /// Moves a facture as a delete at the old branch followed by an add at the new one.
        /// factureDeleted runs first so the status it flags is the one active before the move, and
        /// it notifies the branch on that status. Delivery prices change only when
        /// changeDeliveryPrices is set. Passing newBranchId to factureAdded skips its lookup and
        /// gives the new branch a fresh status, log entry and message.
        /// </summary>
        public void ChangeFactureBranch(int factureId, int newBranchId, bool changeDeliveryPrices, int newDeliveryPaymentPrice, int newDriverSharePrice)
        {
            factureDeleted(factureId);
            if (changeDeliveryPrices)
                changeFactureDeliveryPrices(factureId, newDeliveryPaymentPrice, newDriverSharePrice);
            var movedFacture = GetSingle(f => f.Id == factureId);
            // A facture that is not found keeps no BranchId change here, yet factureAdded below
            // still runs with newBranchId.
            if (movedFacture != null)
            {
                movedFacture.BranchId = newBranchId;
                Edit(movedFacture);
            }
            factureAdded(factureId, newBranchId);
        }

        /// <summary>
        /// Creates the status row for a facture at a branch and records the FactureAdded log entry
        /// and message. Without a branchId, the branch is read from the stored facture. If that
        /// lookup yields null, the BranchId access throws NullReferenceException, branchId becomes
        /// -1 and nothing is recorded.
        /// </summary>
        private void factureAdded(int factureId, int? branchId = null)
        {
            if (branchId == null)
            {
                try
                {
                    branchId = _repository.GetSingle(f => f.Id == factureId).BranchId;
                }
                catch (NullReferenceException)
                {
                    branchId = -1;
                }
            }
            // -1 is the marker set by the catch above; a branchId of -1 passed in explicitly is
            // skipped the same way.
            if (branchId == -1) return;
            _factureStatusService.Add(new CallCenterFactureStatus()
            {
                FactureId = factureId,
                BranchId = branchId.Value,
                AddDate = DateTime.Now,
            });
            _factureLogService.Add(new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterEventTypes.FactureAdded,
                Date = DateTime.Now,
                BranchId = branchId.Value
            });
            _messageService.Add(new CallCenterMessage()
            {
                MessageTypeId = (int)CallCenterMessageTypes.FactureAdded,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId = branchId.Value
            });
        }

        /// <summary>
        /// Marks the active status as edited and resets the edit hand-off fields (sent, accepted,
        /// rejected, reject reason and text) so the edit is treated as not yet sent. It then logs
        /// FactureEdited and queues a message for the status's branch.
        /// </summary>
        private void factureEdited(int factureId)
        {
            var status = _factureStatusService.GetActiveFactureStatus(factureId);
            status.IsEdited = true;
            status.EditDate = DateTime.Now;
            status.IsEditSent = false;
            status.EditSendDate = null;
            status.IsEditAccepted = false;
            status.IsEditRejected = false;
            status.EditRejectReasonId = null;
            status.EditRejectDescription = "";
            _factureStatusService.Edit(status);
            var branchId = status.BranchId;
            _factureLogService.Add(new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterEventTypes.FactureEdited,
                Date = DateTime.Now,
                BranchId = branchId
            });
            _messageService.Add(new CallCenterMessage()
            {
                MessageTypeId = (int)CallCenterMessageTypes.FactureEdited,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId = branchId
            });
        }

        /// <summary>
        /// Flags the active status as deleted and records FactureDeleted for the branch on that
        /// status; unlike DeleteFacture, the facture row itself is not touched.
        /// </summary>
        private void factureDeleted(int factureId)
        {
            var status = _factureStatusService.GetActiveFactureStatus(factureId);
            status.IsDeleted = true;
            status.DeleteDate = DateTime.Now;
            _factureStatusService.Edit(status);
            var branchId = status.BranchId;
            _factureLogService.Add(new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterEventTypes.FactureDeleted,
                Date = DateTime.Now,
                BranchId = branchId
            });
            _messageService.Add(new CallCenterMessage()
            {
                MessageTypeId = (int)CallCenterMessageTypes.FactureDeleted,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId = branchId
            });
        }

        /// <summary>
        /// Overwrites both delivery prices and saves; if the facture is not found, it returns
        /// without any change.
        /// </summary>
        private void changeFactureDeliveryPrices(int factureId, int newDeliveryPaymentPrice, int newDriverSharePrice)
        {
            var facture = GetSingle(f => f.Id == factureId);
            if (facture == null)
                return;
            facture.DeliveryPaymentPrice = newDeliveryPaymentPrice;
            facture.DriverSharePrice = newDriverSharePrice;
            Edit(facture);
        }

        /// <summary>
        /// Passes straight through to the repository's member lookup.
        /// </summary>
        public int GetMemberLastFactureId(int memberId)
        {
            return _repository.GetMemberLastFactureId(memberId);
        }
    }
}
