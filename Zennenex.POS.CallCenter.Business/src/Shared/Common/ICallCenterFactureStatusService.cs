/*
 * Contract for facture status records on top of IEntityService<CallCenterFactureStatus>. One query
 * returns a facture's active status. Five return FactureSummary lists for a date range, one per
 * stage: ready to send, waiting for branch, accepted awaiting delivery, delivered, and rejected.
 * Three mark an added, edited or deleted facture as sent.
 */
using Zennenex.POS.Model.CallCenter;
using Zennenex.Infrastructure.BusinessLogic;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Shared.Common
{
    public interface ICallCenterFactureStatusService : IEntityService<CallCenterFactureStatus>
    {
        CallCenterFactureStatus GetActiveFactureStatus(int factureId);

        List<FactureSummary> GetFactureSummariesReadyToSend(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesWaitingForBranch(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesAcceptedWaitingForDelivery(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesDelivered(DateTime fromDate, DateTime toDate);

        List<FactureSummary> GetFactureSummariesRejected(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// From here on, lookups and sent-markers are keyed by branch id plus facture id rather
        /// than by facture id alone.
        /// </summary>
        CallCenterFactureStatus GetSingle(int branchId, int factureId);

        CallCenterFactureStatus GetDeleted(int branchId, int factureId);

        void SetAddedFactureSent(int branchId, int factureId);

        void SetEditedFactureSent(int branchId, int factureId);

        void SetDeletedFactureSent(int branchId, int factureId);
    }
}
