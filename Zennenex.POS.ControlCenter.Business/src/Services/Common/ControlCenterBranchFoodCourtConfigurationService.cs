/*
 * Gives the branch food court configuration entity the generic entity service behaviour over its
 * repository, and adds no methods of its own.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchFoodCourtConfigurationService :
        GenericEntityService<ControlCenterBranchFoodCourtConfiguration, IControlCenterBranchFoodCourtConfigurationRepository>,
        IControlCenterBranchFoodCourtConfigurationService
    {
        /// <summary>
        /// Passes the repository to the generic base, which makes it available as _repository.
        /// </summary>
        public ControlCenterBranchFoodCourtConfigurationService(IControlCenterBranchFoodCourtConfigurationRepository repository)
            : base(repository)
        {
        }
    }
}
