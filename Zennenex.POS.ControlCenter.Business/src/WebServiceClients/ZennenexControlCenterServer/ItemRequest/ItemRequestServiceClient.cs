namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.ItemRequest {
    using Zennenex.POS.Model.LegacyInventory.DTO;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ItemRequestServiceClient : System.ServiceModel.ClientBase<IItemRequestService>, IItemRequestService {
        
        public ItemRequestServiceClient() {
        }
        
        public ItemRequestServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ItemRequestServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ItemRequestServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ItemRequestServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AddItemRequest(int branchId, ItemRequestDto itemRequest) {
            base.Channel.AddItemRequest(branchId, itemRequest);
        }
        
        public System.Threading.Tasks.Task AddItemRequestAsync(int branchId, ItemRequestDto itemRequest) {
            return base.Channel.AddItemRequestAsync(branchId, itemRequest);
        }
        
        public int GetStatus(int branchId, int itemRequestId) {
            return base.Channel.GetStatus(branchId, itemRequestId);
        }
        
        public System.Threading.Tasks.Task<int> GetStatusAsync(int branchId, int itemRequestId) {
            return base.Channel.GetStatusAsync(branchId, itemRequestId);
        }
        
        public void SetWaitingForDelivery(int branchId, int itemRequestId) {
            base.Channel.SetWaitingForDelivery(branchId, itemRequestId);
        }
        
        public System.Threading.Tasks.Task SetWaitingForDeliveryAsync(int branchId, int itemRequestId) {
            return base.Channel.SetWaitingForDeliveryAsync(branchId, itemRequestId);
        }
        
        public void SetDelivered(int branchId, int itemRequestId, System.DateTime deliveredDate) {
            base.Channel.SetDelivered(branchId, itemRequestId, deliveredDate);
        }
        
        public System.Threading.Tasks.Task SetDeliveredAsync(int branchId, int itemRequestId, System.DateTime deliveredDate) {
            return base.Channel.SetDeliveredAsync(branchId, itemRequestId, deliveredDate);
        }
        
        public ItemRequestContainerDto[] GetItemRequestContainers(int branchId, int itemRequestId) {
            return base.Channel.GetItemRequestContainers(branchId, itemRequestId);
        }
        
        public System.Threading.Tasks.Task<ItemRequestContainerDto[]> GetItemRequestContainersAsync(int branchId, int itemRequestId) {
            return base.Channel.GetItemRequestContainersAsync(branchId, itemRequestId);
        }
        
        public void UpdateItemRequestContainers(int branchId, int itemRequestId, ItemRequestContainerDto[] containers) {
            base.Channel.UpdateItemRequestContainers(branchId, itemRequestId, containers);
        }
        
        public System.Threading.Tasks.Task UpdateItemRequestContainersAsync(int branchId, int itemRequestId, ItemRequestContainerDto[] containers) {
            return base.Channel.UpdateItemRequestContainersAsync(branchId, itemRequestId, containers);
        }
    }
}
