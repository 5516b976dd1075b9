/*
 * Serves lookup data on the server side. It reads reject reasons and single member, region, ware
 * and description records from their own entity services, then returns them as DTOs produced by
 * AutoMapper's static Mapper. Every lookup by id follows the same two steps: a GetSingle query
 * with an Id predicate, then a map of the result. The class keeps no state beyond the injected
 * services.
 */
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.Model.CallCenter.DTO;
using System.Collections.Generic;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using AutoMapper;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Linq.Expressions;
using Zennenex.Infrastructure.Model;
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;
namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    internal class BranchDataProviderService : IBranchDataProviderService
    {
        /// <summary>
        /// All eight dependencies arrive through constructor injection by the Ninject kernel, which
        /// resolves this class for IBranchDataProviderService. The constructor only stores them.
        /// </summary>
        public BranchDataProviderService
            (
            ICallCenterRejectReasonService rejectReasonService,
            IMemberService memberService,
            IRegionService regionService,
            IMemberIntroductionMethodService memberIntroductionMethodService,
            IMemberKindService memberKindService,
            IWareService wareService,
            IWareCategoryService wareCategoryService,
            IDescriptionService descriptionService
            )
        {
            _rejectReasonService = rejectReasonService;
            _memberService = memberService;
            _regionService = regionService;
            _memberIntroductionMethodService = memberIntroductionMethodService;
            _memberKindService = memberKindService;
            _wareService = wareService;
            _wareCategoryService = wareCategoryService;
            _descriptionService = descriptionService;

        }

        /// <summary>
        /// Set once in the constructor and never reassigned, so every call on an instance uses the
        /// same service objects.
        /// </summary>
        ICallCenterRejectReasonService _rejectReasonService;
        IMemberService _memberService;
        IRegionService _regionService;
        IMemberIntroductionMethodService _memberIntroductionMethodService;
        IMemberKindService _memberKindService;
        IWareService _wareService;
        IWareCategoryService _wareCategoryService;
        IDescriptionService _descriptionService;

        /// <summary>
        /// Returns every reject reason from GetAll, each mapped to CallCenterRejectReasonDto
        /// through the map created in ModuleInitializer. The result is a new list, so callers
        /// changing it do not touch the service's data.
        /// </summary>
        public List<CallCenterRejectReasonDto> GetRejectReasons()
        {
            var reasons = _rejectReasonService.GetAll();
            List<CallCenterRejectReasonDto> reasonsResult = new List<CallCenterRejectReasonDto>();
            // Mapping one element at a time keeps the order GetAll yields. An empty source gives
            // an empty list, not null.
            foreach (var r in reasons)
            {
                reasonsResult.Add(Mapper.Map<CallCenterRejectReasonDto>(r));
            }
            return reasonsResult;

        }

        /// <summary>
        /// Passes an Id equality predicate to GetSingle and maps whatever it returns. For example,
        /// GetMember(5) queries the member whose Id is 5 and returns it as a MemberDto. Every
        /// lookup below repeats this pattern for its own entity type.
        /// </summary>
        public MemberDto GetMember(int id)
        {
            var member = _memberService.GetSingle(m => m.Id == id);
            return Mapper.Map<MemberDto>(member);
        }

        public RegionDto GetRegion(int id)
        {
            var region = _regionService.GetSingle(r => r.Id == id);
            return Mapper.Map<RegionDto>(region);
        }

        public MemberIntroductionMethodDto GetMemberIntroductionMethod(int id)
        {
            var memberIntroductionMethod = _memberIntroductionMethodService.GetSingle(mim => mim.Id == id);
            return Mapper.Map<MemberIntroductionMethodDto>(memberIntroductionMethod);
        }

        public MemberKindDto GetMemberKind(int id)
        {
            var memberKind = _memberKindService.GetSingle(mk => mk.Id == id);
            return Mapper.Map<MemberKindDto>(memberKind);
        }

        /// <summary>
        /// Same pattern through IWareService. The id is compared only with Id, so a ware is found
        /// by key alone, not by category.
        /// </summary>
        public WareDto GetWare(int id)
        {
            var ware = _wareService.GetSingle(w => w.Id == id);
            return Mapper.Map<WareDto>(ware);
        }

        public WareCategoryDto GetWareCategory(int id)
        {
            var wareCategory = _wareCategoryService.GetSingle(wc => wc.Id == id);
            return Mapper.Map<WareCategoryDto>(wareCategory);
        }

        /// <summary>
        /// Same pattern for descriptions through IDescriptionService, the last of the single-record
        /// lookups.
        /// </summary>
        public DescriptionDto GetDescription(int id)
        {
            var description = _descriptionService.GetSingle(d => d.Id == id);
            return Mapper.Map<DescriptionDto>(description);
        }

    }
}
