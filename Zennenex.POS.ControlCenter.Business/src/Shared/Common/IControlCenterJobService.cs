using System;
using System.Linq.Expressions;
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

        /// <summary>
        /// The first job in the given order (optionally among those the filter keeps), with the
        /// given navigations loaded; null when there is none.
        /// </summary>
        ControlCenterJob GetFirstByOrder<TKey>(Func<ControlCenterJob, TKey> order, string[] includePathes);
        ControlCenterJob GetFirstByOrder<TKey>(Func<ControlCenterJob, TKey> order, Expression<Func<ControlCenterJob, bool>> filter, string[] includePathes);

        #endregion
    }
}
