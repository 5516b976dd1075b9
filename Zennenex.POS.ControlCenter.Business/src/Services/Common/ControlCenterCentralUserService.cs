/*
 * Gives data access to ControlCenterCentralUser entities through the operations inherited from
 * GenericEntityService, adding nothing of its own.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    /// <summary>
    /// Service implementation for ControlCenterCentralUser entity.
    /// </summary>
    public class ControlCenterCentralUserService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterCentralUser, IControlCenterCentralUserRepository>, IControlCenterCentralUserService
    {
        /// <summary>
        /// The repository goes to the base class, which keeps it as _repository for the inherited
        /// operations.
        /// </summary>
        public ControlCenterCentralUserService(IControlCenterCentralUserRepository repository)
            : base(repository)
        {
        }
    }
}
