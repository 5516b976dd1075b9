using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.ItemRequest;
using Zennenex.POS.Infrastructure.WebService;

namespace Zennenex.POS.ControlCenter.Host
{
    /// <summary>
    /// Head-office side: takes a branch's item requests through IBranchItemRequestService.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ItemRequestService : MainServiceBase, IItemRequestService
    {
        private IBranchItemRequestService Service { get { return Controller.GetService<IBranchItemRequestService>(); } }

        public void AddItemRequest(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestDto itemRequest) { Service.AddItemRequest(branchId, itemRequest); }
        public Task AddItemRequestAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestDto itemRequest) { return Task.Run(() => AddItemRequest(branchId, itemRequest)); }
        public int GetStatus(int branchId, int itemRequestId) { return Service.GetStatus(branchId, itemRequestId); }
        public Task<int> GetStatusAsync(int branchId, int itemRequestId) { return Task.Run(() => GetStatus(branchId, itemRequestId)); }
        public void SetWaitingForDelivery(int branchId, int itemRequestId) { Service.SetWaitingForDelivery(branchId, itemRequestId); }
        public Task SetWaitingForDeliveryAsync(int branchId, int itemRequestId) { return Task.Run(() => SetWaitingForDelivery(branchId, itemRequestId)); }
        public void SetDelivered(int branchId, int itemRequestId, System.DateTime deliveredDate) { Service.SetDelivered(branchId, itemRequestId, deliveredDate); }
        public Task SetDeliveredAsync(int branchId, int itemRequestId, System.DateTime deliveredDate) { return Task.Run(() => SetDelivered(branchId, itemRequestId, deliveredDate)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[] GetItemRequestContainers(int branchId, int itemRequestId) { return Service.GetItemRequestContainers(branchId, itemRequestId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[]> GetItemRequestContainersAsync(int branchId, int itemRequestId) { return Task.Run(() => GetItemRequestContainers(branchId, itemRequestId)); }
        public void UpdateItemRequestContainers(int branchId, int itemRequestId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[] containers) { Service.UpdateItemRequestContainers(branchId, itemRequestId, containers.ToList()); }
        public Task UpdateItemRequestContainersAsync(int branchId, int itemRequestId, Zennenex.POS.Model.LegacyInventory.DTO.ItemRequestContainerDto[] containers) { return Task.Run(() => UpdateItemRequestContainers(branchId, itemRequestId, containers)); }
    }
}
