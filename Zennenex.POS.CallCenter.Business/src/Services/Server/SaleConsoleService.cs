/*
 * Gives the sale console one entry point over menu browsing, ware availability, branches, regions
 * and the facture lifecycle. It holds no state: menu and list queries go straight to their
 * services. Writes go through the facture service, so status, log and message records are produced
 * with each insert, edit or delete. Facture reads return containers, their wares and their
 * descriptions' Description already loaded.
 */
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Delivery.Business.Shared;
using System.Collections.Generic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    class SaleConsoleService : ISaleConsoleService
    {
        private IMenuService _menuService;
        private IWareAvailablityService _wareAvailablityService;
        private ICallCenterFactureService _factureService;
        private IBranchService _branchService;
        private ICallCenterFactureStatusService _factureStatusService;
        private IRegionService _regionService;

        public SaleConsoleService(IMenuService menuService,
            IWareAvailablityService wareAvailablityService,
            ICallCenterFactureService factureService,
            ICallCenterFactureStatusService factureStatusService,
            IBranchService branchService,
            IRegionService regionService
            )
        {
            _menuService = menuService;
            _factureService = factureService;
            _factureStatusService = factureStatusService;
            _wareAvailablityService = wareAvailablityService;
            _branchService = branchService;
            _regionService = regionService;
        }

        public List<WareCategory> GetWareCategories(int menuId)
        {
            return _menuService.GetWareCategories(menuId);
        }

        public List<Ware> GetWares(int menuId, int wareCategoryId)
        {
            return _menuService.GetWares(menuId, wareCategoryId);
        }

        public List<Description> GetDescriptions(int wareId)
        {
            return _menuService.GetDescriptions(wareId);
        }

        /// <summary>
        /// Add records status, log and message for the facture's branch. The result is then
        /// reloaded by facture.Id, which depends on Add having set the Id on the passed object, so
        /// the caller receives related data that the argument may lack.
        /// </summary>
        public CallCenterFacture Insert(CallCenterFacture facture)
        {
            _factureService.Add(facture);
            return _factureService.GetSingle(f => f.Id == facture.Id,
                new string[] { "CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
        }

        /// <summary>
        /// Replaces all containers rather than merging them and flags the edit for re-sending; the
        /// returned facture is reloaded.
        /// </summary>
        public CallCenterFacture Edit(CallCenterFacture facture)
        {
            return _factureService.EditWithContainers(facture);
        }

        public CallCenterFacture Get(int id)
        {
            return _factureService.GetSingle(f => f.Id == id,
                new string[] { "CallCenterFactureContainers.Ware",
                    "CallCenterFactureContainers.CallCenterFactureContainerDescriptions.Description" });
        }

        /// <summary>
        /// The navigation calls pass userId through unchanged to the facture service.
        /// </summary>
        public CallCenterFacture GetLastFacture(int userId)
        {
            return _factureService.GetLastFacture(userId);
        }

        public CallCenterFacture GetPreviousFacture(int userId, int currentFactureId)
        {
            return _factureService.GetPreviousFacture(userId, currentFactureId);
        }

        /// <summary>
        /// Only the immediately following id is tried, whereas GetPreviousFacture skips over
        /// missing ids.
        /// </summary>
        public CallCenterFacture GetNextFacture(int userId, int currentFactureId)
        {
            return _factureService.GetNextFactureService(userId, currentFactureId);
        }


        /// <summary>
        /// A soft delete: the facture stays stored with IsDeleted set and is returned reloaded.
        /// </summary>
        public CallCenterFacture DeleteFacture(int factureId)
        {
            return _factureService.DeleteFacture(factureId);
        }

        /// <summary>
        /// Returns the status row that the facture service treats as active, which is the one that
        /// edits and deletions update.
        /// </summary>
        public CallCenterFactureStatus GetActiveCallCenterFactureStatus(int factureId)
        {
            return _factureStatusService.GetActiveFactureStatus(factureId);
        }

        /// <summary>
        /// Stores availability for the given branch through the ware availability service.
        /// </summary>
        public void SetWaresAvailablity(int branchId, List<WareAvailablity> wares)
        {
            _wareAvailablityService.SetAvailablity(branchId, wares);
        }

        public List<Branch> GetBranches()
        {
            return _branchService.GetAll();
        }

        public List<Region> GetRegions()
        {
            return _regionService.GetAll();
        }

        public int GetMemberLastFactureId(int memberId)
        {
            return _factureService.GetMemberLastFactureId(memberId);
        }
    }
}
