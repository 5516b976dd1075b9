/*
 * Keeps the user groups assigned to a branch in step with a caller's list of BranchUserGroup
 * entries. A stored row's UserGroupId is matched to an entry's Id. Unmatched stored rows are
 * deleted, and entries with no stored row are added. Matched rows are left unchanged.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchUserGroupService :
        GenericEntityService<ControlCenterBranchUserGroup, IControlCenterBranchUserGroupRepository>,
        IControlCenterBranchUserGroupService
    {
        public ControlCenterBranchUserGroupService(IControlCenterBranchUserGroupRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Example: with stored groups 10 and 11 and input groups 11 and 12, the call deletes group
        /// 10 and adds group 12. Passing an empty list removes every group link for the branch.
        /// </summary>
        public void UpdateBranchUserGroups(int branchId, List<BranchUserGroup> userGroups)
        {
            List<ControlCenterBranchUserGroup> oldBranchUserGroups = _repository.GetMany(bm => bm.BranchId == branchId);

            foreach (ControlCenterBranchUserGroup branchUserGroup in oldBranchUserGroups)
            {
                if (!userGroups.Where(ug => ug.Id == branchUserGroup.UserGroupId).Any())
                {
                    _repository.Delete(branchUserGroup);
                }
            }
            foreach (BranchUserGroup branchUserGroup in userGroups)
            {
                if (!oldBranchUserGroups.Where(ug => ug.UserGroupId == branchUserGroup.Id).Any())
                {
                    // Only the group Id is taken from the entry, and BranchId comes from the
                    // parameter.
                    ControlCenterBranchUserGroup newBranchUserGroup = new ControlCenterBranchUserGroup()
                    {
                        BranchId = branchId,
                        UserGroupId = branchUserGroup.Id
                    };

                    _repository.Add(newBranchUserGroup);
                }
            }
        }
    }
}
