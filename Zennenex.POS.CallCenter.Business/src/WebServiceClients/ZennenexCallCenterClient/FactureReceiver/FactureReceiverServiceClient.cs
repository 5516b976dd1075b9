namespace Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FactureReceiverServiceClient : System.ServiceModel.ClientBase<Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver.IFactureReceiverService>, Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver.IFactureReceiverService {
        
        public FactureReceiverServiceClient() {
        }
        
        public FactureReceiverServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FactureReceiverServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FactureReceiverServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FactureReceiverServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool AreYouAlive() {
            return base.Channel.AreYouAlive();
        }
        
        public System.Threading.Tasks.Task<bool> AreYouAliveAsync() {
            return base.Channel.AreYouAliveAsync();
        }
        
        public void AddFacture(Zennenex.POS.Model.CallCenter.DTO.CallCenterFactureDto facture) {
            base.Channel.AddFacture(facture);
        }
        
        public System.Threading.Tasks.Task AddFactureAsync(Zennenex.POS.Model.CallCenter.DTO.CallCenterFactureDto facture) {
            return base.Channel.AddFactureAsync(facture);
        }
        
        public void EditFacture(Zennenex.POS.Model.CallCenter.DTO.CallCenterFactureDto facture) {
            base.Channel.EditFacture(facture);
        }
        
        public System.Threading.Tasks.Task EditFactureAsync(Zennenex.POS.Model.CallCenter.DTO.CallCenterFactureDto facture) {
            return base.Channel.EditFactureAsync(facture);
        }
        
        public void DeleteFacture(int factureId) {
            base.Channel.DeleteFacture(factureId);
        }
        
        public System.Threading.Tasks.Task DeleteFactureAsync(int factureId) {
            return base.Channel.DeleteFactureAsync(factureId);
        }
    }
}
