using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.DataProvider;
using Zennenex.POS.Infrastructure.WebService;
using Zennenex.POS.Model.CallCenter.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;

namespace Zennenex.POS.CallCenter.Host
{
    /// <summary>
    /// Call-center side: gives branches the rows their received orders name, through
    /// IBranchDataProviderService.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DataProviderService : MainServiceBase, IDataProviderService
    {
        /// <summary>
        /// InstanceContextMode.Single makes one instance serve every call, so no per-request state
        /// may live in fields. The service is resolved on each access rather than held.
        /// </summary>
        private IBranchDataProviderService Service { get { return Controller.GetService<IBranchDataProviderService>(); } }

        /// <summary>
        /// The contract returns an array, so the result is converted here.
        /// </summary>
        public CallCenterRejectReasonDto[] GetRejectReasons() { return Service.GetRejectReasons().ToArray(); }
        /// <summary>
        /// Async forms only run the sync call on a thread-pool thread.
        /// </summary>
        public Task<CallCenterRejectReasonDto[]> GetRejectReasonsAsync() { return Task.Run(() => GetRejectReasons()); }
        public MemberDto GetMember(int id) { return Service.GetMember(id); }
        public Task<MemberDto> GetMemberAsync(int id) { return Task.Run(() => GetMember(id)); }
        public RegionDto GetRegion(int id) { return Service.GetRegion(id); }
        public Task<RegionDto> GetRegionAsync(int id) { return Task.Run(() => GetRegion(id)); }
        public MemberIntroductionMethodDto GetMemberIntroductionMethod(int id) { return Service.GetMemberIntroductionMethod(id); }
        public Task<MemberIntroductionMethodDto> GetMemberIntroductionMethodAsync(int id) { return Task.Run(() => GetMemberIntroductionMethod(id)); }
        public MemberKindDto GetMemberKind(int id) { return Service.GetMemberKind(id); }
        public Task<MemberKindDto> GetMemberKindAsync(int id) { return Task.Run(() => GetMemberKind(id)); }
        public WareDto GetWare(int id) { return Service.GetWare(id); }
        public Task<WareDto> GetWareAsync(int id) { return Task.Run(() => GetWare(id)); }
        public WareCategoryDto GetWareCategory(int id) { return Service.GetWareCategory(id); }
        public Task<WareCategoryDto> GetWareCategoryAsync(int id) { return Task.Run(() => GetWareCategory(id)); }
        public DescriptionDto GetDescription(int id) { return Service.GetDescription(id); }
        public Task<DescriptionDto> GetDescriptionAsync(int id) { return Task.Run(() => GetDescription(id)); }
    }
}
