namespace Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.DataProvider {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DataProvider.IDataProviderService")]
    public interface IDataProviderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRejectReasons", ReplyAction="http://tempuri.org/IDataProviderService/GetRejectReasonsResponse")]
        Zennenex.POS.Model.CallCenter.DTO.CallCenterRejectReasonDto[] GetRejectReasons();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRejectReasons", ReplyAction="http://tempuri.org/IDataProviderService/GetRejectReasonsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.CallCenter.DTO.CallCenterRejectReasonDto[]> GetRejectReasonsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMember", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberResponse")]
        Zennenex.POS.Model.Members.DTO.MemberDto GetMember(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMember", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberDto> GetMemberAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRegion", ReplyAction="http://tempuri.org/IDataProviderService/GetRegionResponse")]
        Zennenex.POS.Model.Delivery.DTO.RegionDto GetRegion(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetRegion", ReplyAction="http://tempuri.org/IDataProviderService/GetRegionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Delivery.DTO.RegionDto> GetRegionAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethod", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethodResponse" +
            "")]
        Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto GetMemberIntroductionMethod(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethod", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberIntroductionMethodResponse" +
            "")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto> GetMemberIntroductionMethodAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberKind", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberKindResponse")]
        Zennenex.POS.Model.Members.DTO.MemberKindDto GetMemberKind(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetMemberKind", ReplyAction="http://tempuri.org/IDataProviderService/GetMemberKindResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberKindDto> GetMemberKindAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWare", ReplyAction="http://tempuri.org/IDataProviderService/GetWareResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareDto GetWare(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWare", ReplyAction="http://tempuri.org/IDataProviderService/GetWareResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareDto> GetWareAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWareCategory", ReplyAction="http://tempuri.org/IDataProviderService/GetWareCategoryResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto GetWareCategory(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetWareCategory", ReplyAction="http://tempuri.org/IDataProviderService/GetWareCategoryResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto> GetWareCategoryAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetDescription", ReplyAction="http://tempuri.org/IDataProviderService/GetDescriptionResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto GetDescription(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataProviderService/GetDescription", ReplyAction="http://tempuri.org/IDataProviderService/GetDescriptionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto> GetDescriptionAsync(int id);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IDataProviderServiceChannel : IDataProviderService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DataProviderServiceClient : System.ServiceModel.ClientBase<IDataProviderService>, IDataProviderService {
        
        public DataProviderServiceClient() {
        }
        
        public DataProviderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Zennenex.POS.Model.CallCenter.DTO.CallCenterRejectReasonDto[] GetRejectReasons() {
            return base.Channel.GetRejectReasons();
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.CallCenter.DTO.CallCenterRejectReasonDto[]> GetRejectReasonsAsync() {
            return base.Channel.GetRejectReasonsAsync();
        }
        
        public Zennenex.POS.Model.Members.DTO.MemberDto GetMember(int id) {
            return base.Channel.GetMember(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberDto> GetMemberAsync(int id) {
            return base.Channel.GetMemberAsync(id);
        }
        
        public Zennenex.POS.Model.Delivery.DTO.RegionDto GetRegion(int id) {
            return base.Channel.GetRegion(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.Delivery.DTO.RegionDto> GetRegionAsync(int id) {
            return base.Channel.GetRegionAsync(id);
        }
        
        public Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto GetMemberIntroductionMethod(int id) {
            return base.Channel.GetMemberIntroductionMethod(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto> GetMemberIntroductionMethodAsync(int id) {
            return base.Channel.GetMemberIntroductionMethodAsync(id);
        }
        
        public Zennenex.POS.Model.Members.DTO.MemberKindDto GetMemberKind(int id) {
            return base.Channel.GetMemberKind(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberKindDto> GetMemberKindAsync(int id) {
            return base.Channel.GetMemberKindAsync(id);
        }
        
        public Zennenex.POS.Model.LegacyInventory.DTO.WareDto GetWare(int id) {
            return base.Channel.GetWare(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareDto> GetWareAsync(int id) {
            return base.Channel.GetWareAsync(id);
        }
        
        public Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto GetWareCategory(int id) {
            return base.Channel.GetWareCategory(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto> GetWareCategoryAsync(int id) {
            return base.Channel.GetWareCategoryAsync(id);
        }
        
        public Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto GetDescription(int id) {
            return base.Channel.GetDescription(id);
        }
        
        public System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto> GetDescriptionAsync(int id) {
            return base.Channel.GetDescriptionAsync(id);
        }
    }
}
