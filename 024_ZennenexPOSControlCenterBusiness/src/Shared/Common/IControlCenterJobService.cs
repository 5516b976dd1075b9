using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    /// <summary>
    /// Entity service for control center jobs.
    /// </summary>
    public interface IControlCenterJobService : IEntityService<ControlCenterJob>
    {
        #region Services

        /// <summary>
        /// Returns a single int even though the name says ids, so callers get one value.
        /// </summary>
        int GetCustumerClubMessageIds();

        #endregion
    }
}
