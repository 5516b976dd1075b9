/*
 * Sets which menus a branch carries by syncing its stored branch-menu links against a list of Menu
 * objects from the legacy inventory model. A link's MenuId is compared with a Menu's Id. Links to
 * menus not in the list are deleted, and menus without a link get a new one.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchMenuService :
        GenericEntityService<ControlCenterBranchMenu, IControlCenterBranchMenuRepository>,
        IControlCenterBranchMenuService
    {
        public ControlCenterBranchMenuService(IControlCenterBranchMenuRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Example: with stored links to menus 1 and 3 and input menus 3 and 6, the call deletes
        /// the link to 1, keeps 3 and adds 6. An empty list clears every link for the branch.
        /// </summary>
        public void UpdateBranchMenus(int branchId, List<Menu> menus)
        {
            List<ControlCenterBranchMenu> oldBranchMenus = _repository.GetMany(bm => bm.BranchId == branchId);

            foreach (ControlCenterBranchMenu branchMenu in oldBranchMenus)
            {
                if (!menus.Where(bm => bm.Id == branchMenu.MenuId).Any())
                {
                    _repository.Delete(branchMenu);
                }
            }
            foreach (Menu branchMenu in menus)
            {
                if (!oldBranchMenus.Where(bm => bm.MenuId == branchMenu.Id).Any())
                {
                    // The link holds only the branch and the menu Id, and nothing else from the
                    // Menu object is stored.
                    ControlCenterBranchMenu newBranchMenu = new ControlCenterBranchMenu()
                    {
                        BranchId = branchId,
                        MenuId = branchMenu.Id
                    };

                    _repository.Add(newBranchMenu);
                }
            }
        }
    }
}
