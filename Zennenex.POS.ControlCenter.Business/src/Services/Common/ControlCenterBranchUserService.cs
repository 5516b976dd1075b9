/*
 * Synchronizes the users assigned to one branch with a supplied list, matching entries by UserId
 * only. Stored entries missing from the list are deleted, and listed users not yet stored are
 * added with the branch id set.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using System.Linq;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchUserService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterBranchUser, IControlCenterBranchUserRepository>, IControlCenterBranchUserService
    {
        public ControlCenterBranchUserService(IControlCenterBranchUserRepository repository)
            : base(repository)
        {
        }
        public void UpdateBranchUsers(int branchId, System.Collections.Generic.List<Model.ControlCenter.EntityModels.ControlCenterBranchUser> branchUsers)
        {
            // For example, stored users 1 and 2 and incoming users 2 and 3 give deletion of user 1
            // and addition of user 3. User 2's stored row is left as is, even if its other fields
            // differ.
            var currentBranchUsers = _repository.GetMany(bu => bu.BranchId == branchId);
            var deletedBranchUsers = currentBranchUsers.Where(cbu => branchUsers.Any(bu => bu.UserId == cbu.UserId) == false).ToList();
            var newBranchUsers = branchUsers.Where(bu => currentBranchUsers.Any(cbu => cbu.UserId == bu.UserId) == false).ToList();

            foreach (var item in deletedBranchUsers)
            {
                _repository.Delete(item);
            }
            foreach (var item in newBranchUsers)
            {
                item.BranchId = branchId;
                _repository.Add(item);
            }
        }
    }
}
