using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver;
using Zennenex.POS.Infrastructure.WebService;
using Zennenex.POS.Model.CallCenter.DTO;

namespace Zennenex.POS.CallCenter.Host
{
    /// <summary>
    /// Branch side: takes the orders the call-center server pushes and saves them through
    /// ICallCenterFactureSaverService.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FactureReceiverService : MainServiceBase, IFactureReceiverService
    {
        /// <summary>
        /// A reply at all is the liveness signal; nothing is read or checked.
        /// </summary>
        public bool AreYouAlive() { return true; }
        /// <summary>
        /// Task.FromResult is used because there is no work worth moving to another thread.
        /// </summary>
        public Task<bool> AreYouAliveAsync() { return Task.FromResult(AreYouAlive()); }

        /// <summary>
        /// The saver is resolved per call, so the single instance keeps no reference to it.
        /// </summary>
        public void AddFacture(CallCenterFactureDto facture) { Controller.GetService<ICallCenterFactureSaverService>().AddFacture(facture); }
        public Task AddFactureAsync(CallCenterFactureDto facture) { return Task.Run(() => AddFacture(facture)); }

        public void EditFacture(CallCenterFactureDto facture) { Controller.GetService<ICallCenterFactureSaverService>().EditFacture(facture); }
        public Task EditFactureAsync(CallCenterFactureDto facture) { return Task.Run(() => EditFacture(facture)); }

        public void DeleteFacture(int factureId) { Controller.GetService<ICallCenterFactureSaverService>().DeleteFacture(factureId); }
        public Task DeleteFactureAsync(int factureId) { return Task.Run(() => DeleteFacture(factureId)); }
    }
}
