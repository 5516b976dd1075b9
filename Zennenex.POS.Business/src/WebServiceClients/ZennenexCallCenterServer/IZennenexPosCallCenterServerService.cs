namespace Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterServer {
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexCallCenterServer.IZennenexPosCallCenterServerService")]
    public interface IZennenexPosCallCenterServerService {
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/GetMenu", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/GetMenuResponse")]
        Menu GetMenu();
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/GetRejectReasons", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/GetRejectReasonsResponse")]
        System.Collections.Generic.List<CallCenterRejectReason> GetRejectReasons();
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/AddFactureAccepted", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/AddFactureAcceptedResponse")]
        void AddFactureAccepted(int branchId, int factureId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/AddFactureRejected", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/AddFactureRejectedResponse")]
        void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/EditFactureAccepted", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/EditFactureAcceptedResponse")]
        void EditFactureAccepted(int branchId, int factureId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/EditFactureRejected", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/EditFactureRejectedResponse")]
        void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/DeleteFactureAccepted", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/DeleteFactureAcceptedResponse")]
        void DeleteFactureAccepted(int branchId, int factureId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/DeleteFactureRejected", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/DeleteFactureRejectedResponse")]
        void DeleteFactureRejected(int branchId, int factureId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/FactureDelivered", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/FactureDeliveredResponse")]
        void FactureDelivered(int branchId, int factureId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IZennenexPosCallCenterServerService/FacturePaidOff", ReplyAction="http://tempuri.org/IZennenexPosCallCenterServerService/FacturePaidOffResponse")]
        void FacturePaidOff(int branchId, int factureId);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetMember", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetMemberResponse")]
        Member GetMember(int id);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetRegion", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetRegionResponse")]
        Region GetRegion(int id);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetMemberIntroductionMethod", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetMemberIntroductionMethodResponse")]
        MemberIntroductionMethod GetMemberIntroductionMethod(int id);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetMemberKind", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetMemberKindResponse")]
        MemberKind GetMemberKind(int id);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetWare", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetWareResponse")]
        Ware GetWare(int id);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetWareCategory", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetWareCategoryResponse")]
        WareCategory GetWareCategory(int id);

        [OperationContractAttribute(Action = "http://tempuri.org/IZennenexPosCallCenterServerService/GetDescription", ReplyAction = "http://tempuri.org/IZennenexPosCallCenterServerService/GetDescriptionResponse")]
        Description GetDescription(int id);
    }
}
