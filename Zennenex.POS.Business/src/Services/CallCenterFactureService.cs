/*
 * Reads and updates call-center facture records, where each record ties a facture to a branch and
 * carries flags and timestamps for whether its add, edit or delete was sent, accepted, rejected or
 * delivered. Every lookup pulls the repository's full set through GetAll and filters it by facture
 * id, branch and the IsDeleted flag, which decides whether the deleted or the live record of a
 * facture is returned. The Set...Sent methods mark one record and write it back through the same
 * repository. The summary methods select records in one workflow stage within a facture date
 * range, project them to FactureSummary rows, then drop deleted rows that share their facture id
 * with another row in the result.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Model.CallCenter;
using CallCenterFacture = Zennenex.POS.Model.CallCenterFacture;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterFactureService : ICallCenterFactureService
    {
        /// <summary>
        /// Built once in the constructor, so records read through it and later passed to Update go
        /// through this same repository instance.
        /// </summary>
        private ICallCenterFactureRepository _repository;

        public CallCenterFactureService()
        {
            // Each service instance builds its own context from the configured connection string.
            _repository = new CallCenterFactureRepository(new ZennenexPosEntities(Settings.ConnectionString));
        }

        public CallCenterFacture Add(CallCenterFacture facture)
        {
            return _repository.Add(facture);
        }

        public CallCenterFacture Update(CallCenterFacture facture)
        {
            return _repository.Update(facture);
        }

        public List<CallCenterFacture> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public CallCenterFacture Get(int id)
        {
            return _repository.Get(id);
        }

        public CallCenterFacture GetActiveFacture(int factureId)
        {
            // Matches the facture id on any branch and skips deleted records; when several
            // branches hold a live record for it, the first in the repository's order is returned,
            // and null when none exists.
            return _repository.GetAll().Where(f => f.FactureId == factureId && f.IsDeleted == false).FirstOrDefault();
        }

        public CallCenterFacture Get(int branchId, int factureId)
        {
            // Same as GetActiveFacture but limited to one branch; returns null when that branch
            // has no live record, including when its only record is deleted.
            return _repository.GetAll().Where(f => f.FactureId == factureId && f.BranchId == branchId && f.IsDeleted == false).FirstOrDefault();
        }

        public void SetAddedFactureSent(int branchId, int factureId)
        {
            // Only the live record is marked; if it is missing or deleted the method returns
            // without a write, and the caller gets no signal that nothing changed.
            var facture = _repository.GetAll().Where(f => f.FactureId == factureId && f.BranchId == branchId && f.IsDeleted == false).FirstOrDefault();

            if (facture == null)
                return;

            // Setting the flag drops this new facture from GetFactureSummariesReadyToSend and
            // moves it into the add case of GetFactureSummariesWaitingForBranch; the stamp is
            // local time.
            facture.IsAddSent = true;
            facture.AddSendDate = DateTime.Now;

            _repository.Update(facture);
        }

        public void SetEditedFactureSent(int branchId, int factureId)
        {
            // Marking the edit as sent drops the record from the edited case of
            // GetFactureSummariesReadyToSend and moves it into the edited case of
            // GetFactureSummariesWaitingForBranch until it is accepted or rejected.
            var facture = _repository.GetAll().Where(f => f.FactureId == factureId && f.BranchId == branchId && f.IsDeleted == false).FirstOrDefault();

            if (facture == null)
                return;

            facture.IsEditSent = true;
            facture.EditSendDate = DateTime.Now;

            _repository.Update(facture);
        }

        public void SetDeletedFactureSent(int branchId, int factureId)
        {
            // Unlike the add and edit markers, this looks for the deleted record (IsDeleted true),
            // the same one GetDeleted returns.
            var facture = _repository.GetAll().Where(f => f.FactureId == factureId && f.BranchId == branchId && f.IsDeleted == true).FirstOrDefault();

            if (facture == null)
                return;

            facture.IsDeleteSent = true;
            facture.DeleteSendDate = DateTime.Now;

            _repository.Update(facture);
        }

        /// <summary>
        /// Lists records whose pending change has not been sent: a new facture whose add was not
        /// sent, an edited one whose edit was not sent, or a deleted one whose delete was not sent.
        /// Both date bounds are inclusive and apply to the facture's own Date; Date.Value below
        /// cannot meet a null because a null Date fails both comparisons.
        /// </summary>
        public List<FactureSummary> GetFactureSummariesReadyToSend(DateTime fromDate, DateTime toDate)
        {
            var summaries = _repository.GetAll()
                .Where(f =>
                        f.Facture.Date >= fromDate &&
                        f.Facture.Date <= toDate &&
                        (
                            (f.IsDeleted == false && f.IsEdited == false && f.IsAddSent == false) ||
                            (f.IsDeleted == false && f.IsEdited == true && f.IsEditSent == false) ||
                            (f.IsDeleted == true && f.IsDeleteSent == false)
                        )
                    )
                .Select(f => new FactureSummary()
                {
                    Id = f.FactureId,
                    Date = f.Facture.Date.Value,
                    UserId = f.Facture.UserId.Value,
                    UserName = f.Facture.User.FullName,
                    MemberId = f.Facture.MemberId.Value,
                    MemberName = f.Facture.Member.Name,
                    RegionId = f.Facture.Member.RegionId.Value,
                    RegionName = f.Facture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                }).ToList();

            // Keeps every live row, and keeps a deleted row only when no other row in this result
            // has the same facture id on any branch; e.g. facture 7 with a deleted row at branch 1
            // and an unsent edit at branch 2 yields only the branch 2 row, while a deleted facture
            // 8 with no other row is kept.
            return summaries.Where(f => f.IsDeleted == false || summaries.Where(f2 => f2.Id == f.Id).Count() == 1).ToList();
        }

        /// <summary>
        /// Lists changes sent but not yet answered: a delete sent and not accepted, or an edit or
        /// add sent and neither accepted nor rejected. The delete case has no rejected check, so
        /// under this filter a sent delete stays listed until it is accepted.
        /// </summary>
        public List<FactureSummary> GetFactureSummariesWaitingForBranch(DateTime fromDate, DateTime toDate)
        {
            var summaries = _repository.GetAll()
                .Where(f =>
                        f.Facture.Date >= fromDate &&
                        f.Facture.Date <= toDate &&
                        (   
                            (f.IsDeleted == true && f.IsDeleteSent == true && f.IsDeleteAccepted == false) ||
                            (f.IsDeleted == false && f.IsEdited == true && f.IsEditSent == true && f.IsEditAccepted == false && f.IsEditRejected == false) ||
                            (f.IsDeleted == false && f.IsEdited == false && f.IsAddSent == true && f.IsAddAccepted == false && f.IsAddRejected == false)
                        )
                    )
                .Select(f => new FactureSummary()
                {
                    Id = f.FactureId,
                    Date = f.Facture.Date.Value,
                    UserId = f.Facture.UserId.Value,
                    UserName = f.Facture.User.FullName,
                    MemberId = f.Facture.MemberId.Value,
                    MemberName = f.Facture.Member.Name,
                    RegionId = f.Facture.Member.RegionId.Value,
                    RegionName = f.Facture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                }).ToList();

            return summaries.Where(f => f.IsDeleted == false || summaries.Where(f2 => f2.Id == f.Id).Count() == 1).ToList();
        }

        /// <summary>
        /// Lists live records whose current phase was accepted but not yet delivered, checking the
        /// edit acceptance for edited records and the add acceptance otherwise; deleted records
        /// never qualify. The summary Date is the acceptance date of that phase, while the range
        /// still filters on the facture's own Date.
        /// </summary>
        public List<FactureSummary> GetFactureSummariesAcceptedWaitingForDelivery(DateTime fromDate, DateTime toDate)
        {
            var summaries = _repository.GetAll()
                .Where(f =>
                        f.Facture.Date >= fromDate &&
                        f.Facture.Date <= toDate &&
                        f.IsDelivered == false &&
                        (
                            (f.IsDeleted == false && f.IsEdited == true && f.IsEditAccepted == true) ||
                            (f.IsDeleted == false && f.IsEdited == false && f.IsAddAccepted == true)
                        )
                    )
                .Select(f => new FactureSummary()
                {
                    Id = f.FactureId,
                    Date = f.IsEdited ? f.EditAcceptDate.Value : f.AddAcceptDate.Value,
                    UserId = f.Facture.UserId.Value,
                    UserName = f.Facture.User.FullName,
                    MemberId = f.Facture.MemberId.Value,
                    MemberName = f.Facture.Member.Name,
                    RegionId = f.Facture.Member.RegionId.Value,
                    RegionName = f.Facture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                }).ToList();

            return summaries.Where(f => f.IsDeleted == false || summaries.Where(f2 => f2.Id == f.Id).Count() == 1).ToList();
        }

        /// <summary>
        /// Lists delivered records whatever their phase or deletion state, with DeliverDate as the
        /// summary Date; the date range still applies to the facture's Date, not to DeliverDate.
        /// </summary>
        public List<FactureSummary> GetFactureSummariesDelivered(DateTime fromDate, DateTime toDate)
        {
            var summaries = _repository.GetAll()
                .Where(f =>
                        f.Facture.Date >= fromDate &&
                        f.Facture.Date <= toDate &&
                        f.IsDelivered == true
                    )
                .Select(f => new FactureSummary()
                {
                    Id = f.FactureId,
                    Date = f.DeliverDate.Value,
                    UserId = f.Facture.UserId.Value,
                    UserName = f.Facture.User.FullName,
                    MemberId = f.Facture.MemberId.Value,
                    MemberName = f.Facture.Member.Name,
                    RegionId = f.Facture.Member.RegionId.Value,
                    RegionName = f.Facture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted
                }).ToList();

            // A deleted delivered record is kept only if no other delivered row in the range
            // shares its facture id.
            return summaries.Where(f => f.IsDeleted == false || summaries.Where(f2 => f2.Id == f.Id).Count() == 1).ToList();
        }

        /// <summary>
        /// Lists live records whose current phase was rejected: edited records by their edit
        /// rejection, others by their add rejection. Both the add and the edit reason fields are
        /// filled whatever the phase, with an empty name where no reason id is set so the reason
        /// navigation is not read for a missing reason.
        /// </summary>
        public List<FactureSummary> GetFactureSummariesRejected(DateTime fromDate, DateTime toDate)
        {
            var summaries = _repository.GetAll()
                .Where(f =>
                        f.Facture.Date >= fromDate &&
                        f.Facture.Date <= toDate &&
                        f.IsDeleted == false &&
                        (
                            (f.IsEdited == true && f.IsEditRejected == true) ||
                            (f.IsEdited == false && f.IsAddRejected == true)
                        )
                    )
                .Select(f => new FactureSummary()
                {
                    Id = f.FactureId,
                    Date = f.Facture.Date.Value,
                    UserId = f.Facture.UserId.Value,
                    UserName = f.Facture.User.FullName,
                    MemberId = f.Facture.MemberId.Value,
                    MemberName = f.Facture.Member.Name,
                    RegionId = f.Facture.Member.RegionId.Value,
                    RegionName = f.Facture.Member.Region.Name,
                    IsEdited = f.IsEdited,
                    BranchId = f.BranchId,
                    BranchName = f.Branch.Name,
                    IsDeleted = f.IsDeleted,
                    AddRejectReasonName = f.AddRejectReasonId == null ? "" : f.AddRejectReason.Name,
                    AddRejectDescription = f.AddRejectDescription,
                    EditRejectReasonName = f.EditRejectReasonId == null ? "" : f.EditRejectReason.Name, 
                    EditRejectDescription = f.EditRejectDescription
                }).ToList();

            return summaries.Where(f => f.IsDeleted == false || summaries.Where(f2 => f2.Id == f.Id).Count() == 1).ToList();
        }

        /// <summary>
        /// Branch-specific counterpart of Get(branchId, factureId) for the deleted record; returns
        /// null if that branch has no deleted record for the facture.
        /// </summary>
        public CallCenterFacture GetDeleted(int branchId, int factureId)
        {
            return _repository.GetAll().Where(f => f.FactureId == factureId && f.BranchId == branchId && f.IsDeleted == true).FirstOrDefault();
        }
    }
}
