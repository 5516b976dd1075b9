/*
 * Gives generic entity operations over CallCenterPendingType through its repository, adding no
 * logic of its own.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Services.Common
{
    /// <summary>
    /// All behaviour comes from GenericEntityService; the constructor only passes the repository
    /// on.
    /// </summary>
    class CallCenterPendingTypeService : GenericEntityService<CallCenterPendingType, ICallCenterPendingTypeRepository>, ICallCenterPendingTypeService
    {
        #region Constructors
        public CallCenterPendingTypeService(ICallCenterPendingTypeRepository repository)
            : base(repository)
        {
        }
        #endregion
    }
}
