/*
 * Extends IEntityService for ControlCenterBranchItem with UpdateBranchItems, which takes a branch
 * id and a list of that same entity type.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterBranchItemService : IEntityService<ControlCenterBranchItem>
    {
        void UpdateBranchItems(int branchId, List<ControlCenterBranchItem> branchItems);
    }
}
