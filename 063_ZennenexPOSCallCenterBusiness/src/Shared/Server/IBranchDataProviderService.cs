using Zennenex.POS.CallCenter.Model.DTO;
using Zennenex.POS.Delivery.Model.DTO;
using Zennenex.POS.LegacyInventory.Model.DTO;
using Zennenex.POS.Members.Model.DTO;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    /// <summary>
    /// Call-center side data that branches fetch by id to resolve references in received factures.
    /// </summary>
    public interface IBranchDataProviderService
    {
        /// <summary>
        /// Returns DTOs, which cross the web service boundary.
        /// </summary>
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
