namespace Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.FactureStatus {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FactureStatus.IFactureStatusService")]
    public interface IFactureStatusService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/AddFactureAccepted", ReplyAction="http://tempuri.org/IFactureStatusService/AddFactureAcceptedResponse")]
        void AddFactureAccepted(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/AddFactureAccepted", ReplyAction="http://tempuri.org/IFactureStatusService/AddFactureAcceptedResponse")]
        System.Threading.Tasks.Task AddFactureAcceptedAsync(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/AddFactureRejected", ReplyAction="http://tempuri.org/IFactureStatusService/AddFactureRejectedResponse")]
        void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/AddFactureRejected", ReplyAction="http://tempuri.org/IFactureStatusService/AddFactureRejectedResponse")]
        System.Threading.Tasks.Task AddFactureRejectedAsync(int branchId, int factureId, int reasonId, string descriptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/EditFactureAccepted", ReplyAction="http://tempuri.org/IFactureStatusService/EditFactureAcceptedResponse")]
        void EditFactureAccepted(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/EditFactureAccepted", ReplyAction="http://tempuri.org/IFactureStatusService/EditFactureAcceptedResponse")]
        System.Threading.Tasks.Task EditFactureAcceptedAsync(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/EditFactureRejected", ReplyAction="http://tempuri.org/IFactureStatusService/EditFactureRejectedResponse")]
        void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/EditFactureRejected", ReplyAction="http://tempuri.org/IFactureStatusService/EditFactureRejectedResponse")]
        System.Threading.Tasks.Task EditFactureRejectedAsync(int branchId, int factureId, int reasonId, string descriptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/DeleteFactureAccepted", ReplyAction="http://tempuri.org/IFactureStatusService/DeleteFactureAcceptedResponse")]
        void DeleteFactureAccepted(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/DeleteFactureAccepted", ReplyAction="http://tempuri.org/IFactureStatusService/DeleteFactureAcceptedResponse")]
        System.Threading.Tasks.Task DeleteFactureAcceptedAsync(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/FactureDelivered", ReplyAction="http://tempuri.org/IFactureStatusService/FactureDeliveredResponse")]
        void FactureDelivered(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/FactureDelivered", ReplyAction="http://tempuri.org/IFactureStatusService/FactureDeliveredResponse")]
        System.Threading.Tasks.Task FactureDeliveredAsync(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/FacturePaidOff", ReplyAction="http://tempuri.org/IFactureStatusService/FacturePaidOffResponse")]
        void FacturePaidOff(int branchId, int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureStatusService/FacturePaidOff", ReplyAction="http://tempuri.org/IFactureStatusService/FacturePaidOffResponse")]
        System.Threading.Tasks.Task FacturePaidOffAsync(int branchId, int factureId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFactureStatusServiceChannel : IFactureStatusService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FactureStatusServiceClient : System.ServiceModel.ClientBase<IFactureStatusService>, IFactureStatusService {
        
        public FactureStatusServiceClient() {
        }
        
        public FactureStatusServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FactureStatusServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FactureStatusServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FactureStatusServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AddFactureAccepted(int branchId, int factureId) {
            base.Channel.AddFactureAccepted(branchId, factureId);
        }
        
        public System.Threading.Tasks.Task AddFactureAcceptedAsync(int branchId, int factureId) {
            return base.Channel.AddFactureAcceptedAsync(branchId, factureId);
        }
        
        public void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions) {
            base.Channel.AddFactureRejected(branchId, factureId, reasonId, descriptions);
        }
        
        public System.Threading.Tasks.Task AddFactureRejectedAsync(int branchId, int factureId, int reasonId, string descriptions) {
            return base.Channel.AddFactureRejectedAsync(branchId, factureId, reasonId, descriptions);
        }
        
        public void EditFactureAccepted(int branchId, int factureId) {
            base.Channel.EditFactureAccepted(branchId, factureId);
        }
        
        public System.Threading.Tasks.Task EditFactureAcceptedAsync(int branchId, int factureId) {
            return base.Channel.EditFactureAcceptedAsync(branchId, factureId);
        }
        
        public void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions) {
            base.Channel.EditFactureRejected(branchId, factureId, reasonId, descriptions);
        }
        
        public System.Threading.Tasks.Task EditFactureRejectedAsync(int branchId, int factureId, int reasonId, string descriptions) {
            return base.Channel.EditFactureRejectedAsync(branchId, factureId, reasonId, descriptions);
        }
        
        public void DeleteFactureAccepted(int branchId, int factureId) {
            base.Channel.DeleteFactureAccepted(branchId, factureId);
        }
        
        public System.Threading.Tasks.Task DeleteFactureAcceptedAsync(int branchId, int factureId) {
            return base.Channel.DeleteFactureAcceptedAsync(branchId, factureId);
        }
        
        public void FactureDelivered(int branchId, int factureId) {
            base.Channel.FactureDelivered(branchId, factureId);
        }
        
        public System.Threading.Tasks.Task FactureDeliveredAsync(int branchId, int factureId) {
            return base.Channel.FactureDeliveredAsync(branchId, factureId);
        }
        
        public void FacturePaidOff(int branchId, int factureId) {
            base.Channel.FacturePaidOff(branchId, factureId);
        }
        
        public System.Threading.Tasks.Task FacturePaidOffAsync(int branchId, int factureId) {
            return base.Channel.FacturePaidOffAsync(branchId, factureId);
        }
    }
}
