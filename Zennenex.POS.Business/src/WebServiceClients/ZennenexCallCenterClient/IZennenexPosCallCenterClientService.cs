namespace Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient {
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexCallCenterClient.IZennenexPosCallCenterClientService")]
    public interface IZennenexPosCallCenterClientService {
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterClientService/AreYouAlive", ReplyAction="http://tempuri.org/IZennenexPosCallCenterClientService/AreYouAliveResponse")]
        bool AreYouAlive();
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterClientService/AddFacture", ReplyAction="http://tempuri.org/IZennenexPosCallCenterClientService/AddFactureResponse")]
        void AddFacture(Facture facture);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterClientService/EditFacture", ReplyAction="http://tempuri.org/IZennenexPosCallCenterClientService/EditFactureResponse")]
        void EditFacture(Facture facture);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterClientService/DeleteFacture", ReplyAction="http://tempuri.org/IZennenexPosCallCenterClientService/DeleteFactureResponse")]
        void DeleteFacture(int factureId);
    }
}
