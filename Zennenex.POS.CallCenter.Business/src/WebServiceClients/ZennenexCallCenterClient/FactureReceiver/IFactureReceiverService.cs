namespace Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver {
    using Zennenex.POS.Model.CallCenter.DTO;
    using System.Threading.Tasks;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexCallCenterClient.FactureReceiver.IFactureReceiverService")]
    public interface IFactureReceiverService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/AreYouAlive", ReplyAction="http://tempuri.org/IFactureReceiverService/AreYouAliveResponse")]
        bool AreYouAlive();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/AreYouAlive", ReplyAction="http://tempuri.org/IFactureReceiverService/AreYouAliveResponse")]
        System.Threading.Tasks.Task<bool> AreYouAliveAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/AddFacture", ReplyAction="http://tempuri.org/IFactureReceiverService/AddFactureResponse")]
        void AddFacture(CallCenterFactureDto facture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/AddFacture", ReplyAction="http://tempuri.org/IFactureReceiverService/AddFactureResponse")]
        System.Threading.Tasks.Task AddFactureAsync(CallCenterFactureDto facture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/EditFacture", ReplyAction="http://tempuri.org/IFactureReceiverService/EditFactureResponse")]
        void EditFacture(CallCenterFactureDto facture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/EditFacture", ReplyAction="http://tempuri.org/IFactureReceiverService/EditFactureResponse")]
        System.Threading.Tasks.Task EditFactureAsync(CallCenterFactureDto facture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/DeleteFacture", ReplyAction="http://tempuri.org/IFactureReceiverService/DeleteFactureResponse")]
        void DeleteFacture(int factureId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFactureReceiverService/DeleteFacture", ReplyAction="http://tempuri.org/IFactureReceiverService/DeleteFactureResponse")]
        System.Threading.Tasks.Task DeleteFactureAsync(int factureId);
    }
}
