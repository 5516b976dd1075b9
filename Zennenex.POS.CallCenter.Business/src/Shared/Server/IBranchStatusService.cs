/*
 * Contract exposing a settable list of BranchStatus values and a method to refresh them.
 */
using Zennenex.POS.Model.CallCenter;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    public interface IBranchStatusService
    {
        List<BranchStatus> BranchStatuses { get; set; }

        void RefreshStatuses();
    }
}
