/*
 * Gives data access to ControlCenterMessageType entities using only the operations inherited from
 * GenericEntityService.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterMessageTypeService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterMessageType, IControlCenterMessageTypeRepository>, IControlCenterMessageTypeService
    {
        /// <summary>
        /// The repository goes to the base class, which keeps it for those inherited operations.
        /// </summary>
        public ControlCenterMessageTypeService(IControlCenterMessageTypeRepository repository)
            : base(repository)
        {
        }
    }
}
