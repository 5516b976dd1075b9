/*
 * Records a branch's answer about a call-center facture. Each method first finds the status row
 * for the branch and facture pair, and returns quietly when there is none. Otherwise it sets one
 * flag with its timestamp, plus reason and text for rejections, saves the row with Edit, then adds
 * a CallCenterFactureLog entry naming the event. The status is saved before the log is written, so
 * a failure in Edit leaves no log entry, and a missing status produces neither. The two injected
 * services are the only state the class keeps.
 */
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.Model.CallCenter;
using System;
namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    internal class BranchFactureStatusService : IBranchFactureStatusService
    {
        /// <summary>
        /// The field _callCenterFactureService holds the facture status service, not a facture
        /// service. The log service is kept in _factureLogService.
        /// </summary>
        public BranchFactureStatusService(ICallCenterFactureStatusService callCenterFactureService, ICallCenterFactureLogService factureLogService)
        {
            _callCenterFactureService = callCenterFactureService;
            _factureLogService = factureLogService;
        }

        ICallCenterFactureStatusService _callCenterFactureService;
        ICallCenterFactureLogService _factureLogService;
	
        /// <summary>
        /// For example, branch 3 accepting facture 120 sets IsAddAccepted and AddAcceptDate on the
        /// (3, 120) status row. It then logs AddFactureAccepted with BranchId 3 and FactureId 120.
        /// </summary>
        public void AddFactureAccepted(int branchId, int factureId)
        {
            var status = _callCenterFactureService.GetSingle(branchId, factureId);
            if (status == null)
                return;
            status.IsAddAccepted = true;
            // DateTime.Now is read here and again for the log below, so the status date and the
            // log date can differ slightly. Both are local time, not UTC.
            status.AddAcceptDate = DateTime.Now;
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.AddFactureAccepted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }

        /// <summary>
        /// The reason id and free text are stored as given. Nothing here checks that reasonId names
        /// an existing reject reason or that descriptions is non-empty.
        /// </summary>
        public void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions)
        {
            var status = _callCenterFactureService.GetSingle(branchId, factureId);
            if (status == null)
                return;
            status.IsAddRejected = true;
            status.AddRejectDate = DateTime.Now;
            status.AddRejectReasonId = reasonId;
            status.AddRejectDescription = descriptions;
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.AddFactureRejected,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }

        /// <summary>
        /// Sets only the edit-accepted flag and date. Add and reject fields already on the row are
        /// left as they are.
        /// </summary>
        public void EditFactureAccepted(int branchId, int factureId)
        {
            var status = _callCenterFactureService.GetSingle(branchId, factureId);
            if (status == null)
                return;
            status.IsEditAccepted = true;
            status.EditAcceptDate = DateTime.Now;            
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.EditFactureAccepted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }

        /// <summary>
        /// Mirrors AddFactureRejected but writes the Edit reject fields, so the add and edit
        /// outcomes of one facture are kept apart on the same row.
        /// </summary>
        public void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions)
        {
            var status = _callCenterFactureService.GetSingle(branchId, factureId);
            if (status == null)
                return;
            status.IsEditRejected = true;
            status.EditRejectDate = DateTime.Now;
            status.EditRejectReasonId = reasonId;
            status.EditRejectDescription = descriptions;
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.EditFactureRejected,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }

        /// <summary>
        /// The only method here that looks the row up with GetDeleted instead of GetSingle. Its log
        /// entry uses the FactureDeleted event type.
        /// </summary>
        public void DeleteFactureAccepted(int branchId, int factureId)
        {
            var status = _callCenterFactureService.GetDeleted(branchId, factureId);
            if (status == null)
                return;
            status.IsDeleteAccepted = true;
            status.DeleteAcceptDate = DateTime.Now;
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.FactureDeleted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }

        /// <summary>
        /// Delivery and payoff follow the same pattern, each setting its own flag and date and
        /// logging its own event type.
        /// </summary>
        public void FactureDelivered(int branchId, int factureId)
        {
            var status = _callCenterFactureService.GetSingle(branchId, factureId);
            if (status == null)
                return;
            status.IsDelivered = true;
            status.DeliverDate = DateTime.Now;
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.FactureDelivered,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }

        /// <summary>
        /// Calling this twice sets PayoffDate again and adds a second log entry, since nothing
        /// checks IsPaidOff first.
        /// </summary>
        public void FacturePaidOff(int branchId, int factureId)
        {
            var status = _callCenterFactureService.GetSingle(branchId, factureId);
            if (status == null)
                return;
            status.IsPaidOff = true;
            status.PayoffDate = DateTime.Now;
            _callCenterFactureService.Edit(status);
            var log = new CallCenterFactureLog
            {
                FactureId = factureId,
                EventTypeId = (int)CallCenterLogEventType.FacturePaidOff,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(log);
        }
    }
}
