namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.ItemRequest {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexControlCenterServer.ItemRequest.IItemRequestService")]
    public interface IItemRequestService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/AddItemRequest", ReplyAction="http://tempuri.org/IItemRequestService/AddItemRequestResponse")]
        void AddItemRequest(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestDto itemRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/AddItemRequest", ReplyAction="http://tempuri.org/IItemRequestService/AddItemRequestResponse")]
        System.Threading.Tasks.Task AddItemRequestAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestDto itemRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/GetStatus", ReplyAction="http://tempuri.org/IItemRequestService/GetStatusResponse")]
        int GetStatus(int branchId, int itemRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/GetStatus", ReplyAction="http://tempuri.org/IItemRequestService/GetStatusResponse")]
        System.Threading.Tasks.Task<int> GetStatusAsync(int branchId, int itemRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/SetWaitingForDelivery", ReplyAction="http://tempuri.org/IItemRequestService/SetWaitingForDeliveryResponse")]
        void SetWaitingForDelivery(int branchId, int itemRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/SetWaitingForDelivery", ReplyAction="http://tempuri.org/IItemRequestService/SetWaitingForDeliveryResponse")]
        System.Threading.Tasks.Task SetWaitingForDeliveryAsync(int branchId, int itemRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/SetDelivered", ReplyAction="http://tempuri.org/IItemRequestService/SetDeliveredResponse")]
        void SetDelivered(int branchId, int itemRequestId, System.DateTime deliveredDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/SetDelivered", ReplyAction="http://tempuri.org/IItemRequestService/SetDeliveredResponse")]
        System.Threading.Tasks.Task SetDeliveredAsync(int branchId, int itemRequestId, System.DateTime deliveredDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/GetItemRequestContainers", ReplyAction="http://tempuri.org/IItemRequestService/GetItemRequestContainersResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[] GetItemRequestContainers(int branchId, int itemRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/GetItemRequestContainers", ReplyAction="http://tempuri.org/IItemRequestService/GetItemRequestContainersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[]> GetItemRequestContainersAsync(int branchId, int itemRequestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/UpdateItemRequestContainers", ReplyAction="http://tempuri.org/IItemRequestService/UpdateItemRequestContainersResponse")]
        void UpdateItemRequestContainers(int branchId, int itemRequestId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[] containers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IItemRequestService/UpdateItemRequestContainers", ReplyAction="http://tempuri.org/IItemRequestService/UpdateItemRequestContainersResponse")]
        System.Threading.Tasks.Task UpdateItemRequestContainersAsync(int branchId, int itemRequestId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[] containers);
    }
}
