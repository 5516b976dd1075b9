/*
 * Ware lookups whose session is fixed when the service is built instead of being passed on each
 * call. Each method opens its own unit of work and disposes it on return.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public class WareService : BaseService<WARE>, IWareService
    {
        private readonly Session _session;

        /// <summary>
        /// The session may be null by default, and it is passed to SetSession as is.
        /// </summary>
        public WareService(Session session = null)
        {
            _session = session;
        }

        public IEnumerable<WARE> GetWareList(List<int> wareIdList)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(_session))
            {
                return unitOfWork.Ware.GetWareList(wareIdList);
            }
        }

        public IEnumerable<WARE> GetFinishedWareList(List<int> wareIdList = null)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(_session))
            {
                // A null id list is passed through to the repository unchanged.
                return unitOfWork.Ware.GetFinishedWareList(wareIdList);
            }
        }
    }
}
