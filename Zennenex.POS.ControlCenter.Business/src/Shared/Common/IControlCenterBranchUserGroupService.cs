/*
 * Declares the ControlCenterBranchUserGroup entity service, with one extra call that takes a
 * branch id and a list.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterBranchUserGroupService : IEntityService<ControlCenterBranchUserGroup>
    {
        /// <summary>
        /// Takes BranchUserGroup items, not the service's own entity type.
        /// </summary>
        void UpdateBranchUserGroups(int branchId, List<BranchUserGroup> userGroups);
    }
}
