/*
 * Gives data access to ControlCenterServer entities. All operations come from
 * GenericEntityService, and the constructor only passes the repository to it.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterServerService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterServer, IControlCenterServerRepository>, IControlCenterServerService
    {
        public ControlCenterServerService(IControlCenterServerRepository repository)
            : base(repository)
        {
        }
    }
}
