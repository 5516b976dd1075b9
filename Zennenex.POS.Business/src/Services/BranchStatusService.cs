/*
 * Tracks whether each branch answers. The constructor loads every branch from the database into
 * Branches. RefreshStatuses then pings all branches at once on separate threads and records the
 * time of each successful reply. Branches and _callCenterServerServices are parallel lists that
 * share the same index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model.CallCenter;
using System.Threading;

namespace Zennenex.POS.Business.Services
{
    public class BranchStatusService:IBranchStatusService
    {
        public List<Zennenex.POS.Model.CallCenter.BranchStatus> Branches { get; set; }

        /// <summary>
        /// One entry per branch, in the same order as Branches, so each thread uses its own
        /// instance.
        /// </summary>
        private List<CallCenterServerService> _callCenterServerServices;

        public BranchStatusService()
        {
            loadBranches();
        }

        private void loadBranches()
        {
            BranchService _branchService = new BranchService();
            List<Zennenex.POS.Model.Branch> branches = _branchService.GetAll();
            Branches = branches.Select(b => new BranchStatus()
            {
                Id = b.Id,
                IpAddress = b.IpAddress,
                Name = b.Name,
            }).ToList();

            _callCenterServerServices = branches.Select(b => new CallCenterServerService()).ToList();
        }

        private void startGetStatuses()
        {
            List<Thread> threads = new List<Thread>();

            for (int i = 0; i < this.Branches.Count; i++)
            {
                // The index is passed through Start rather than captured from the loop, because a
                // captured i could already have moved on by the time the thread runs.
                Thread th = new Thread(new ParameterizedThreadStart(
                    delegate(object objIndex)
                    {
                        // If the ping returns false, LastSuccessfullConnectionDate keeps its
                        // earlier value, so it always shows the last success.
                        if (_callCenterServerServices[(int)objIndex].SendAreYouAliveMessage(Branches[(int)objIndex].Id))
                            Branches[(int)objIndex].LastSuccessfullConnectionDate = DateTime.Now;
                    }
                    ));
                th.Start(i);

                threads.Add(th);
            }
            // Joining every thread makes RefreshStatuses return only after all pings have
            // finished.
            foreach (Thread th in threads)
            {
                th.Join();
            }
        }

        public void RefreshStatuses()
        {
            startGetStatuses();
        }
    }
}
