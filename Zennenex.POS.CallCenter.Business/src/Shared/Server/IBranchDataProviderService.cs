/*
 * Contract for reference data looked up by id. It returns reject reasons as a list, plus single
 * member, region, introduction method, member kind, ware, ware category and description DTOs.
 */
using Zennenex.POS.Model.CallCenter.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    public interface IBranchDataProviderService
    {
        List<CallCenterRejectReasonDto> GetRejectReasons();

        MemberDto GetMember(int id);

        RegionDto GetRegion(int id);

        MemberIntroductionMethodDto GetMemberIntroductionMethod(int id);

        MemberKindDto GetMemberKind(int id);

        WareDto GetWare(int id);

        WareCategoryDto GetWareCategory(int id);

        DescriptionDto GetDescription(int id);
    }
}
