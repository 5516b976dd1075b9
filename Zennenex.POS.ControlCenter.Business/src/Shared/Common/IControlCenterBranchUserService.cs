/*
 * Declares the ControlCenterBranchUser entity service, with one extra call that updates a branch's
 * users from a list of that same entity type.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterBranchUserService : IEntityService<ControlCenterBranchUser>
    {
        void UpdateBranchUsers(int branchId, List<ControlCenterBranchUser> branchUsers);
    }
}
