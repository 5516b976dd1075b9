/*
 * Exposes branch configuration entities through the generic entity service base over the injected
 * repository; the class adds no behaviour of its own, so every operation comes from
 * GenericEntityService.
 */
using Zennenex.POS.ControlCenter.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterBranchConfigurationService : GenericEntityService<ControlCenterBranchConfiguration, IControlCenterBranchConfigurationRepository>, IControlCenterBranchConfigurationService
    {
        /// <summary>
        /// The repository is handed straight to the base, which performs all data access.
        /// </summary>
        public ControlCenterBranchConfigurationService(IControlCenterBranchConfigurationRepository repository)
            : base(repository)
        {
        }
    }
}
