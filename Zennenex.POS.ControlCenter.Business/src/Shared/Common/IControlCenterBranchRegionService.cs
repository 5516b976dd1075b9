/*
 * Extends IEntityService for ControlCenterBranchRegion, while UpdateBranchRegions takes a branch
 * id and BranchRegion items rather than the service's own type.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterBranchRegionService : IEntityService<ControlCenterBranchRegion>
    {
        void UpdateBranchRegions(int branchId, List<BranchRegion> regions);
    }
}
