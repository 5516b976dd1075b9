/*
 * Gives data access to ControlCenterJob entities, adding a pass-through to the repository's
 * GetCustumerClubMessageIds and a lookup of the first job by a sort key, optionally after a
 * filter.
 */
using System;
using System.Linq;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.Infrastructure.Data;
using System.Linq.Expressions;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Common
{
    public class ControlCenterJobService : GenericEntityService<Model.ControlCenter.EntityModels.ControlCenterJob, IControlCenterJobRepository>, IControlCenterJobService
    {
        public ControlCenterJobService(IControlCenterJobRepository repository)
            : base(repository)
        {
        }
        public int GetCustumerClubMessageIds()
        {
            return _repository.GetCustumerClubMessageIds();
        }

        /// <summary>
        /// Uses a filter that accepts every job, so the first job by order is taken from all jobs.
        /// </summary>
        public ControlCenterJob GetFirstByOrder<TKey>(Func<ControlCenterJob, TKey> order, string[] includePathes)
        {
            return GetFirstByOrder(order, j => true, includePathes);
        }

        /// <summary>
        /// The filter goes to the repository, but order is a Func, so sorting happens in memory on
        /// the matched jobs. The smallest key comes first, and null is returned when nothing
        /// matches.
        /// </summary>
        public ControlCenterJob GetFirstByOrder<TKey>(Func<ControlCenterJob, TKey> order, Expression<Func<ControlCenterJob, bool>> filter, string[] includePathes)
        {
            return _repository.GetMany(filter, includePathes).OrderBy(order).FirstOrDefault();
        }
    }
}
