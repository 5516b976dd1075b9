/*
 * Extends IEntityService for ControlCenterBranchMenu, yet UpdateBranchMenus takes a branch id and
 * Menu entities from the LegacyInventory model, not ControlCenterBranchMenu records.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterBranchMenuService : IEntityService<ControlCenterBranchMenu>
    {
        void UpdateBranchMenus(int branchId, List<Menu> menus);
    }
}
