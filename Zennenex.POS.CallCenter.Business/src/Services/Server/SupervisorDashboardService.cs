/*
 * Backs a supervisor dashboard with facture and message summaries over a date range, plus one
 * corrective action that moves a facture to another branch. Each summary method returns the status
 * service's list for one stage: ready to send, waiting for branch, accepted awaiting delivery,
 * delivered or rejected. The class keeps no state beyond the injected services, and the facture
 * service is used only for the branch move.
 */
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.Model.CallCenter;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    public class SupervisorDashboardService : ISupervisorDashboardService
    {
        private ICallCenterFactureService _factureService;
        private ICallCenterFactureStatusService _statusService;
        private ICallCenterMessageService _messageService;

        public SupervisorDashboardService(ICallCenterFactureService factureService,
            ICallCenterFactureStatusService statusService,
            ICallCenterMessageService messageService)
        {
            _factureService = factureService;
            _statusService = statusService;
            _messageService = messageService;
        }

        public List<FactureSummary> GetFactureSummariesReadyToSend(DateTime fromDate, DateTime toDate)
        {
            return _statusService.GetFactureSummariesReadyToSend(fromDate, toDate);
        }

        public List<FactureSummary> GetFactureSummariesWaitingForBranch(DateTime fromDate, DateTime toDate)
        {
            return _statusService.GetFactureSummariesWaitingForBranch(fromDate, toDate);
        }

        public List<FactureSummary> GetFactureSummariesAcceptedWaitingForDelivery(DateTime fromDate, DateTime toDate)
        {
            return _statusService.GetFactureSummariesAcceptedWaitingForDelivery(fromDate, toDate);
        }

        public List<FactureSummary> GetFactureSummariesDelivered(DateTime fromDate, DateTime toDate)
        {
            return _statusService.GetFactureSummariesDelivered(fromDate, toDate);
        }

        public List<FactureSummary> GetFactureSummariesRejected(DateTime fromDate, DateTime toDate)
        {
            return _statusService.GetFactureSummariesRejected(fromDate, toDate);
        }

        /// <summary>
        /// count is passed through to the message service, which decides how it limits the result.
        /// </summary>
        public List<MessageSummary> GetMessageSummaries(DateTime fromDate, DateTime toDate, int count)
        {
            return _messageService.GetMessageSummaries(fromDate, toDate, count);
        }

        /// <summary>
        /// The move runs as a delete at the old branch and an add at the new one, so both branches
        /// get a queued message. Delivery prices change only when changeDeliveryPrices is true.
        /// </summary>
        public void ChangeFactureBranch(int factureId, int newBranchId, bool changeDeliveryPrices, int newDeliveryPaymentPrice, int newDriverSharePrice)
        {
            _factureService.ChangeFactureBranch(factureId,newBranchId,changeDeliveryPrices,newDeliveryPaymentPrice,newDriverSharePrice);
        }
    }
}
