/*
 * Tracks which branches answer the call center. The constructor loads all branches once and builds
 * a BranchStatus and a FactureReceiver proxy for each. RefreshStatuses pings every proxy on its
 * own thread and records the time of each successful reply.
 */
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver;
using Zennenex.POS.Model.CallCenter;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.Branching.EntityModels;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System;
namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    public class BranchStatusService : IBranchStatusService
    {
        public BranchStatusService(IBranchService branchService)
        {
            _branchService = branchService;
            loadBranches();
        }

        public List<BranchStatus> BranchStatuses { get; set; }
        /// <summary>
        /// Parallel to BranchStatuses by index, since both are built from the same branch sequence.
        /// The refresh relies on the two lists keeping the same order and count.
        /// </summary>
        List<FactureReceiverServiceClient> _branchProxies;
        IBranchService _branchService;        

        public void RefreshStatuses()
        {
            startGetStatuses();
        }

        void loadBranches()
        {
            var branches = _branchService.GetAll();
            this.BranchStatuses = branches.Select(b => new BranchStatus { Id = b.Id, IpAddress = b.IpAddress, Name = b.Name }).ToList();
            var clientAddressTemplate = "http://{0}:9000/CallCenter/Client/FactureReceiverService";
            this._branchProxies = branches.Select(b => new FactureReceiverServiceClient(new BasicHttpBinding(), new EndpointAddress(string.Format(clientAddressTemplate, b.IpAddress))))
                    .ToList();
        }

        void startGetStatuses()
        {    
            var threads = new List<Thread>();
            for (int i = 0; i < this.BranchStatuses.Count; i++)
            {
                var th = new Thread((objIndex) =>
                {
                    int index = (int)objIndex;
                    try
                    {
                        _branchProxies[index].AreYouAlive();
                        // Runs only when AreYouAlive returns without throwing. Any exception is
                        // swallowed by the empty catch, leaving the previous date in place.
                        this.BranchStatuses[index].LastSuccessfullConnectionDate = DateTime.Now;
                    }
                    catch { }

                });
                // The index is passed through Start rather than captured, because a captured i is
                // the single shared loop variable and could be read after it has moved on.
                th.Start(i);
                threads.Add(th);
            }

            // Joining blocks the caller until every ping has succeeded or failed, so
            // RefreshStatuses returns with all dates updated. With no branches it returns at once.
            foreach (var th in threads)
                th.Join();
        }
    }
}
