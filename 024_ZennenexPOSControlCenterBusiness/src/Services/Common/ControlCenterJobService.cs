using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Common.Errors;
using Zennenex.POS.Common.Validation;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterJobService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterJob, IControlCenterJobRepository>, IControlCenterJobService
    {
        public ControlCenterJobService(IControlCenterJobRepository repository)
            : base(repository)
        {
        }
        /// <summary>
        /// Passes straight through to the repository. What the returned int holds is defined there.
        /// </summary>
        public int GetCustumerClubMessageIds()
        {
            return _repository.GetCustumerClubMessageIds();
        }
    }
}
