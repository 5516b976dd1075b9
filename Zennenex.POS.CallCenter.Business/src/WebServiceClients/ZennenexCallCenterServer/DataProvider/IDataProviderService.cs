namespace Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.DataProvider {
    using Zennenex.POS.Model.CallCenter.DTO;
    using System.Threading.Tasks;
    using Zennenex.POS.Model.Delivery.DTO;
    using Zennenex.POS.Model.LegacyInventory.DTO;
    using Zennenex.POS.Model.Members.DTO;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexCallCenterServer.DataProvider.IDataProviderService")]
    public interface IDataProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRejectReasons", ReplyAction="http://tempuri.org/IDataProviderService/GetRejectReasonsResponse")]
        CallCenterRejectReasonDto[] GetRejectReasons();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRejectReasons", ReplyAction="http://tempuri.org/IDataProviderService/GetRejectReasonsResponse")]
        System.Threading.Tasks.Task<CallCenterRejectReasonDto[]> GetRejectReasonsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMember", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberResponse")]
        MemberDto GetMember(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMember", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberResponse")]
        System.Threading.Tasks.Task<MemberDto> GetMemberAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRegion", ReplyAction="http://tempuri.org/IDataProviderService/GetRegionResponse")]
        RegionDto GetRegion(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRegion", ReplyAction="http://tempuri.org/IDataProviderService/GetRegionResponse")]
        System.Threading.Tasks.Task<RegionDto> GetRegionAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethod", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethodResponse")]
        MemberIntroductionMethodDto GetMemberIntroductionMethod(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethod", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethodResponse")]
        System.Threading.Tasks.Task<MemberIntroductionMethodDto> GetMemberIntroductionMethodAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberKind", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberKindResponse")]
        MemberKindDto GetMemberKind(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberKind", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberKindResponse")]
        System.Threading.Tasks.Task<MemberKindDto> GetMemberKindAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWare", ReplyAction="http://tempuri.org/IDataProviderService/GetWareResponse")]
        WareDto GetWare(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWare", ReplyAction="http://tempuri.org/IDataProviderService/GetWareResponse")]
        System.Threading.Tasks.Task<WareDto> GetWareAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWareCategory", ReplyAction="http://tempuri.org/IDataProviderService/GetWareCategoryResponse")]
        WareCategoryDto GetWareCategory(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWareCategory", ReplyAction="http://tempuri.org/IDataProviderService/GetWareCategoryResponse")]
        System.Threading.Tasks.Task<WareCategoryDto> GetWareCategoryAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetDescription", ReplyAction="http://tempuri.org/IDataProviderService/GetDescriptionResponse")]
        DescriptionDto GetDescription(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetDescription", ReplyAction="http://tempuri.org/IDataProviderService/GetDescriptionResponse")]
        System.Threading.Tasks.Task<DescriptionDto> GetDescriptionAsync(int id);
    }
}
