using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.FactureStatus;
using Zennenex.POS.Infrastructure.WebService;

namespace Zennenex.POS.CallCenter.Host
{
    /// <summary>
    /// Call-center side: records what a branch reports on an order through IBranchFactureStatusService.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FactureStatusService : MainServiceBase, IFactureStatusService
    {
        /// <summary>
        /// One instance serves all branches. The service is resolved on each access, and the branch
        /// is identified only by the branchId argument.
        /// </summary>
        private IBranchFactureStatusService Service { get { return Controller.GetService<IBranchFactureStatusService>(); } }

        public void AddFactureAccepted(int branchId, int factureId) { Service.AddFactureAccepted(branchId, factureId); }
        public Task AddFactureAcceptedAsync(int branchId, int factureId) { return Task.Run(() => AddFactureAccepted(branchId, factureId)); }
        /// <summary>
        /// reasonId and descriptions are forwarded as given; no check on them happens in this
        /// class.
        /// </summary>
        public void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions) { Service.AddFactureRejected(branchId, factureId, reasonId, descriptions); }
        public Task AddFactureRejectedAsync(int branchId, int factureId, int reasonId, string descriptions) { return Task.Run(() => AddFactureRejected(branchId, factureId, reasonId, descriptions)); }
        public void EditFactureAccepted(int branchId, int factureId) { Service.EditFactureAccepted(branchId, factureId); }
        public Task EditFactureAcceptedAsync(int branchId, int factureId) { return Task.Run(() => EditFactureAccepted(branchId, factureId)); }
        public void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions) { Service.EditFactureRejected(branchId, factureId, reasonId, descriptions); }
        public Task EditFactureRejectedAsync(int branchId, int factureId, int reasonId, string descriptions) { return Task.Run(() => EditFactureRejected(branchId, factureId, reasonId, descriptions)); }
        public void DeleteFactureAccepted(int branchId, int factureId) { Service.DeleteFactureAccepted(branchId, factureId); }
        public Task DeleteFactureAcceptedAsync(int branchId, int factureId) { return Task.Run(() => DeleteFactureAccepted(branchId, factureId)); }
        /// <summary>
        /// Delivery and payment reports carry no reason, only the branch and the order.
        /// </summary>
        public void FactureDelivered(int branchId, int factureId) { Service.FactureDelivered(branchId, factureId); }
        public Task FactureDeliveredAsync(int branchId, int factureId) { return Task.Run(() => FactureDelivered(branchId, factureId)); }
        public void FacturePaidOff(int branchId, int factureId) { Service.FacturePaidOff(branchId, factureId); }
        public Task FacturePaidOffAsync(int branchId, int factureId) { return Task.Run(() => FacturePaidOff(branchId, factureId)); }
    }
}
