using System.Collections.Generic;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public interface IWareService:IBaseService<WARE>
    {
        IEnumerable<WARE> GetWareList(List<int> wareIdList);
        /// <summary>
        /// A null list is passed on to the repository.
        /// </summary>
        IEnumerable<WARE> GetFinishedWareList(List<int> wareIdList = null);
    }
}
