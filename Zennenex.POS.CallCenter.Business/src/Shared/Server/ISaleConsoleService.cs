/*
 * Contract behind the sale console. It covers menu browsing: ware categories by menu, wares by
 * menu and category, and descriptions by ware. It also covers setting ware availability per branch
 * and inserting, editing, fetching and deleting factures. Further members give per-user navigation
 * through factures, a member's last facture id, a facture's active status, and the branch and
 * region lists.
 */
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.CallCenter.Business.Shared.Server
{
    using System.Collections.Generic;
    
    public interface ISaleConsoleService
    {
        List<WareCategory> GetWareCategories(int menuId);

        List<Ware> GetWares(int menuId, int wareCategoryId);

        List<Description> GetDescriptions(int wareId);

        /// <summary>
        /// Availability is set for one branch at a time from a list of WareAvailablity entries.
        /// </summary>
        void SetWaresAvailablity(int branchId, List<WareAvailablity> wares);

        CallCenterFacture Insert(CallCenterFacture facture);

        CallCenterFacture Edit(CallCenterFacture facture);

        CallCenterFacture Get(int id);

        CallCenterFacture GetLastFacture(int userId);
        
        CallCenterFacture GetPreviousFacture(int userId, int currentFactureId);
        
        CallCenterFacture GetNextFacture(int userId, int currentFactureId);
        
        CallCenterFacture DeleteFacture(int factureId);

        int GetMemberLastFactureId(int memberId);

        CallCenterFactureStatus GetActiveCallCenterFactureStatus(int factureId);

        List<Branch> GetBranches();

        List<Region> GetRegions();
    }
}
