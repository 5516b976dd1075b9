/*
 * Extends the generic IEntityService for ControlCenterBranchExcludedWare with one bulk call that
 * takes an int p and a list of that same entity type.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterBranchExcludedWareService : IEntityService<ControlCenterBranchExcludedWare>
    {
        void UpdateBranchExcludedWares(int p, List<ControlCenterBranchExcludedWare> list);
    }
}
