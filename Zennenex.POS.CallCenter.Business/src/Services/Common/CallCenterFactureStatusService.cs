/*
 * Tracks where each call-center facture stands in an add, edit or delete exchange with a branch,
 * and reports those status rows by stage. Each summary query filters status rows by facture date
 * and a set of flags, then projects them to FactureSummary. It then drops deleted rows whose
 * facture id also has another row in the same result. The Set...Sent methods stamp a send flag and
 * time on a matching row. That moves the row from the ready-to-send list into the
 * waiting-for-branch list until an accept or reject flag is set.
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
    class CallCenterFactureStatusService : GenericEntityService<CallCenterFactureStatus, ICallCenterFactureStatusRepository>, ICallCenterFactureStatusService
    {
        #region Constructors
        public CallCenterFactureStatusService(ICallCenterFactureStatusRepository repository)
            : base(repository)
        {
        }
        #endregion Constructors

        /// <summary>
        /// Matches on facture id and live status only, not on branch. Unlike GetSingle(branchId,
        /// factureId) below, it calls the repository directly.
        /// </summary>
        public CallCenterFactureStatus GetActiveFactureStatus(int factureId)
        {
            return _repository.GetSingle(fs => fs.FactureId == factureId &&
                fs.IsDeleted == false);
        }

        public List<FactureSummary> GetFactureSummariesReadyToSend(DateTime fromDate, DateTime toDate)
        {
            // A row is ready when the send flag for its latest change is still false. That covers
            // live unedited rows whose add is unsent, live edited rows whose edit is unsent, and
            // deleted rows whose delete is unsent. The date range applies to the facture date and
            // includes both ends. The string arguments name the navigation paths the projection
            // reads.
            var summaries = GetMany(f => f.CallCenterFacture.Date >= fromDate &&
                                    f.CallCenterFacture.Date <= toDate &&
                                    ((f.IsDeleted == false && f.IsEdited == false && f.IsAddSent == false) ||
                                     (f.IsDeleted == false && f.IsEdited == true && f.IsEditSent == false) ||
                                     (f.IsDeleted == true && f.IsDeleteSent == false)),
                                    "CallCenterFacture.User", "CallCenterFacture.Member.Region", "Branch")
                .Select(f => new FactureSummary
                {
                    Id = f.FactureId,
                    Date = f.CallCenterFacture.Date,
                    UserId = f.CallCenterFacture.UserId,
                    UserName = f.CallCenterFacture.User.FullName,
                    MemberId = f.CallCenterFacture.MemberId.Value,
                    MemberName = f.CallCenterFacture.Member.Name,
                    RegionId = f.CallCenterFacture.Member.RegionId.Value,
                    RegionName = f.CallCenterFacture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                })
                .ToList();

            // A deleted row survives only when it is the only summary with its facture id.
            // Example: facture 7 has a deleted row not yet delete-sent and a live row not yet
            // add-sent, so only the live row is returned; a facture with just the deleted row
            // keeps it.
            return summaries.Where(f => !f.IsDeleted || summaries.Count(f2 => f2.Id == f.Id) == 1).ToList();
        }

        public List<FactureSummary> GetFactureSummariesWaitingForBranch(DateTime fromDate, DateTime toDate)
        {
            // Waiting means sent but not yet answered: a delete that is sent but not accepted, or
            // an edit or add that is sent and neither accepted nor rejected. Delete rows have no
            // rejected flag in this test.
            var summaries = GetMany(f => f.CallCenterFacture.Date >= fromDate &&
                                    f.CallCenterFacture.Date <= toDate &&
                                    ((f.IsDeleted == true && f.IsDeleteSent == true && f.IsDeleteAccepted == false) ||
                                     (f.IsDeleted == false && f.IsEdited == true && f.IsEditSent == true
                                        && f.IsEditAccepted == false && f.IsEditRejected == false) ||
                                     (f.IsDeleted == false && f.IsEdited == false && f.IsAddSent == true
                                        && f.IsAddAccepted == false && f.IsAddRejected == false)),
                                    "CallCenterFacture.User", "CallCenterFacture.Member.Region", "Branch")
                .Select(f => new FactureSummary
                {
                    Id = f.FactureId,
                    Date = f.CallCenterFacture.Date,
                    UserId = f.CallCenterFacture.UserId,
                    UserName = f.CallCenterFacture.User.FullName,
                    MemberId = f.CallCenterFacture.MemberId.Value,
                    MemberName = f.CallCenterFacture.Member.Name,
                    RegionId = f.CallCenterFacture.Member.RegionId.Value,
                    RegionName = f.CallCenterFacture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                })
                .ToList();

            // A deleted row waiting on its delete is hidden when its facture id also has a live
            // waiting row in this list.
            return summaries.Where(f => !f.IsDeleted || summaries.Count(f2 => f2.Id == f.Id) == 1).ToList();
        }

        public List<FactureSummary> GetFactureSummariesAcceptedWaitingForDelivery(DateTime fromDate, DateTime toDate)
        {
            // Takes undelivered live rows whose latest change was accepted, using the edit
            // acceptance for edited rows and the add acceptance for unedited ones. Filtering still
            // uses the facture date, but the summary Date is the matching acceptance date. So the
            // row needs EditAcceptDate or AddAcceptDate set to match its IsEdited flag.
            var summaries = GetMany(f => f.CallCenterFacture.Date >= fromDate &&
                                    f.CallCenterFacture.Date <= toDate &&
                                    f.IsDelivered == false &&
                                    ((f.IsDeleted == false && f.IsEdited == true && f.IsEditAccepted == true) ||
                                     (f.IsDeleted == false && f.IsEdited == false && f.IsAddAccepted == true)),
                                    "CallCenterFacture.User", "CallCenterFacture.Member.Region", "Branch")
                .Select(f => new FactureSummary
                {
                    Id = f.FactureId,
                    Date = f.IsEdited ? f.EditAcceptDate.Value : f.AddAcceptDate.Value ,
                    UserId = f.CallCenterFacture.UserId,
                    UserName = f.CallCenterFacture.User.FullName,
                    MemberId = f.CallCenterFacture.MemberId.Value,
                    MemberName = f.CallCenterFacture.Member.Name,
                    RegionId = f.CallCenterFacture.Member.RegionId.Value,
                    RegionName = f.CallCenterFacture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                })
                .ToList();

            return summaries.Where(f => !f.IsDeleted || summaries.Count(f2 => f2.Id == f.Id) == 1).ToList();
        }

        public List<FactureSummary> GetFactureSummariesDelivered(DateTime fromDate, DateTime toDate)
        {
            // Lists delivered rows whether or not they are deleted. The facture date selects the
            // rows, but the summary Date comes from DeliverDate.
            var summaries = GetMany(f => f.CallCenterFacture.Date >= fromDate &&
                                    f.CallCenterFacture.Date <= toDate &&
                                    f.IsDelivered == true,
                                    "CallCenterFacture.User", "CallCenterFacture.Member.Region", "Branch")
                .Select(f => new FactureSummary
                {
                    Id = f.FactureId,
                    Date = f.DeliverDate.Value,
                    UserId = f.CallCenterFacture.UserId,
                    UserName = f.CallCenterFacture.User.FullName,
                    MemberId = f.CallCenterFacture.MemberId.Value,
                    MemberName = f.CallCenterFacture.Member.Name,
                    RegionId = f.CallCenterFacture.Member.RegionId.Value,
                    RegionName = f.CallCenterFacture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                })
                .ToList();

            // A deleted delivered row is dropped when another row with the same facture id is also
            // in this list.
            return summaries.Where(f => !f.IsDeleted || summaries.Count(f2 => f2.Id == f.Id) == 1).ToList();
        }

        /// <summary>
        /// Lists live unedited rows whose add was rejected, or edited rows whose edit was rejected.
        /// Reason names become an empty string when no reason id is set, so the reason navigations
        /// are only read when loaded.
        /// </summary>
        public List<FactureSummary> GetFactureSummariesRejected(DateTime fromDate, DateTime toDate)
        {
            // An add rejection counts only while the row is unedited; once it is edited, only the
            // edit rejection flag matters. The two reason paths are passed so their names can be
            // read in the projection.
            var summaries = GetMany(f => f.CallCenterFacture.Date >= fromDate &&
                                    f.CallCenterFacture.Date <= toDate &&
                                    f.IsDeleted == false &&
                                    ((f.IsEdited == true && f.IsEditRejected == true) ||
                                     (f.IsEdited == false && f.IsAddRejected == true)),
                                    "CallCenterFacture.User", "CallCenterFacture.Member.Region", "Branch",
                                    "AddRejectReason", "EditRejectReason")
                .Select(f => new FactureSummary
                {
                    Id = f.FactureId,
                    Date = f.CallCenterFacture.Date,
                    UserId = f.CallCenterFacture.UserId,
                    UserName = f.CallCenterFacture.User.FullName,
                    MemberId = f.CallCenterFacture.MemberId.Value,
                    MemberName = f.CallCenterFacture.Member.Name,
                    RegionId = f.CallCenterFacture.Member.RegionId.Value,
                    RegionName = f.CallCenterFacture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted,
                    AddRejectReasonName = f.AddRejectReasonId == null ? "" : f.AddRejectReason.Name,
                    AddRejectDescription = f.AddRejectDescription,
                    EditRejectReasonName = f.EditRejectReasonId == null ? "" : f.EditRejectReason.Name,
                    EditRejectDescription = f.EditRejectDescription
                })
                .ToList();

            return summaries.Where(f => !f.IsDeleted || summaries.Count(f2 => f2.Id == f.Id) == 1).ToList();

        }

        /// <summary>
        /// Returns the live status row for this facture at this branch; GetDeleted returns the
        /// deleted row for the same pair.
        /// </summary>
        public CallCenterFactureStatus GetSingle(int branchId, int factureId)
        {
            return GetSingle(f => f.FactureId == factureId &&
                f.BranchId == branchId &&
                f.IsDeleted == false);
        }

        public CallCenterFactureStatus GetDeleted(int branchId, int factureId)
        {
            return GetSingle(f => f.FactureId == factureId &&
                f.BranchId == branchId &&
                f.IsDeleted == true);
        }

        public void SetAddedFactureSent(int branchId, int factureId)
        {
            // Looks up the live row for the branch and facture; if there is no such row, the call
            // does nothing and raises no error.
            var object2Save = GetSingle(f => f.FactureId == factureId &&
                f.BranchId == branchId &&
                f.IsDeleted == false);

            if (object2Save == null)
                return;

            // Setting IsAddSent removes the row from GetFactureSummariesReadyToSend. Until an
            // accept or reject flag is set, it then appears in
            // GetFactureSummariesWaitingForBranch. The send date is local time.
            object2Save.IsAddSent = true;
            object2Save.AddSendDate = DateTime.Now;
            _repository.Edit(object2Save);
        }

        public void SetEditedFactureSent(int branchId, int factureId)
        {
            var object2Save = GetSingle(f => f.FactureId == factureId &&
                f.BranchId == branchId &&
                f.IsDeleted == false);

            if (object2Save == null)
                return;

            // For an edited row, this moves it from ready-to-send to waiting-for-branch. Only the
            // edit flags change; the add flags stay as they were.
            object2Save.IsEditSent = true;
            object2Save.EditSendDate = DateTime.Now;
            _repository.Edit(object2Save);
        }

        public void SetDeletedFactureSent(int branchId, int factureId)
        {
            // Unlike the add and edit setters, this looks up the deleted row, so it has an effect
            // only after the row is marked deleted.
            var object2Save = GetSingle(f => f.FactureId == factureId &&
                f.BranchId == branchId &&
                f.IsDeleted == true);

            if (object2Save == null)
                return;

            object2Save.IsDeleteSent = true;
            object2Save.DeleteSendDate = DateTime.Now;
            _repository.Edit(object2Save);
        }
    }
}
