namespace Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.FactureStatus {
    using System;
    using System.Threading.Tasks;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexCallCenterServer.FactureStatus.IFactureStatusServi" +
        "ce")]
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
}
