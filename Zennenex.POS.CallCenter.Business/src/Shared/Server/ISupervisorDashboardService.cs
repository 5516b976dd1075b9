/*
 * Contract for the supervisor dashboard. It repeats the five date-range FactureSummary stage
 * queries of ICallCenterFactureStatusService and adds message summaries capped by a count. It also
 * exposes ChangeFactureBranch with the same parameters as in ICallCenterFactureService.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.CallCenter;
using System;

namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    public interface ISupervisorDashboardService
    {
        List<FactureSummary> GetFactureSummariesReadyToSend(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesWaitingForBranch(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesAcceptedWaitingForDelivery(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesDelivered(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesRejected(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// The count argument limits how many summaries come back for the date range.
        /// </summary>
        List<MessageSummary> GetMessageSummaries(DateTime fromDate, DateTime toDate, int count);

        void ChangeFactureBranch(int factureId, int newBranchId, bool changeDeliveryPrices, int newDeliveryPaymentPrice,
            int newDriverSharePrice);
    }
}
