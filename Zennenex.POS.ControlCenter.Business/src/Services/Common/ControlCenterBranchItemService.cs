/*
 * Makes the stored item links of one branch match a caller's list, keyed on ItemId alone. Links
 * whose ItemId is absent from the list are deleted, and list entries with a new ItemId are added.
 * Links present in both are untouched.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchItemService :
        GenericEntityService<ControlCenterBranchItem, IControlCenterBranchItemRepository>,
        IControlCenterBranchItemService
    {
        public ControlCenterBranchItemService(IControlCenterBranchItemRepository repository)
            : base(repository)
        {
        }

        public void UpdateBranchItems(int branchId, List<ControlCenterBranchItem> branchItems)
        {
            // Example: with stored items 4 and 8 and input items 8 and 12, the call deletes item 4
            // and adds item 12. An empty input removes all of the branch's item links.
            List<ControlCenterBranchItem> oldBranchItems = _repository.GetMany(bm => bm.BranchId == branchId);

            foreach (ControlCenterBranchItem branchMenu in oldBranchItems)
            {
                if (!branchItems.Where(bm => bm.ItemId == branchMenu.ItemId).Any())
                {
                    _repository.Delete(branchMenu);
                }
            }
            foreach (ControlCenterBranchItem branchItem in branchItems)
            {
                if (!oldBranchItems.Where(bm => bm.ItemId == branchItem.ItemId).Any())
                {
                    // Only ItemId is copied from the entry. The branch comes from branchId,
                    // whatever BranchId the input entries carry.
                    ControlCenterBranchItem newBranchItem = new ControlCenterBranchItem()
                    {
                        BranchId = branchId,
                        ItemId = branchItem.ItemId
                    };

                    _repository.Add(newBranchItem);
                }
            }
        }
    }
}
