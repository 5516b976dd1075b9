/*
 * Brings the stored excluded wares of one branch in line with a list supplied by the caller. Rows
 * are matched on the pair of MenuId and WareId. Stored pairs missing from the input are deleted,
 * and input pairs not yet stored are added. Pairs present in both are left as they are.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchExcludedWareService :
        GenericEntityService<ControlCenterBranchExcludedWare, IControlCenterBranchExcludedWareRepository>,
        IControlCenterBranchExcludedWareService
    {
        public ControlCenterBranchExcludedWareService(IControlCenterBranchExcludedWareRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Both loops test against the rows read once at the start. Example: with stored pairs
        /// (1,5) and (2,7) and input pairs (2,7) and (3,9), the call deletes (1,5), keeps (2,7) and
        /// adds (3,9). An empty input deletes every stored row for the branch.
        /// </summary>
        public void UpdateBranchExcludedWares(int branchId, List<ControlCenterBranchExcludedWare> excludedWares)
        {
            List<ControlCenterBranchExcludedWare> branchExcludedWares = _repository.GetMany(w => w.BranchId == branchId);

            foreach (ControlCenterBranchExcludedWare currentExcludedWare in branchExcludedWares)
            {
                if (!excludedWares.Any(w => w.MenuId == currentExcludedWare.MenuId && w.WareId == currentExcludedWare.WareId))
                {
                    _repository.Delete(currentExcludedWare);
                }
            }

            foreach (ControlCenterBranchExcludedWare newExcludedWare in excludedWares)
            {
                if (!branchExcludedWares.Any(w => w.MenuId == newExcludedWare.MenuId && w.WareId == newExcludedWare.WareId))
                {
                    // The new row takes BranchId from the parameter, not from the input object.
                    // Only MenuId and WareId are copied from the input entry.
                    _repository.Add(new ControlCenterBranchExcludedWare
                    {
                        BranchId = branchId,
                        MenuId = newExcludedWare.MenuId,
                        WareId = newExcludedWare.WareId
                    });
                }
            }
        }
    }
}
