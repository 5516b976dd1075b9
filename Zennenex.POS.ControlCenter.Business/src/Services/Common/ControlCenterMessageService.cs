/*
 * Gives data access to ControlCenterMessage entities through GenericEntityService and forwards
 * DeleteControlCenterMessage to the repository.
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
    /// Service implementation for ControlCenterMessage entity.
    /// </summary>
    public class ControlCenterMessageService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterMessage, IControlCenterMessageRepository>, IControlCenterMessageService
    {
        public ControlCenterMessageService(IControlCenterMessageRepository repository)
            : base(repository)
        {
        }
        /// <summary>
        /// Takes no argument, so the repository's DeleteControlCenterMessage alone decides which
        /// messages are removed.
        /// </summary>
        public void DeleteControlCenterMessage()
        {
            _repository.DeleteControlCenterMessage();
        }
    }
}
