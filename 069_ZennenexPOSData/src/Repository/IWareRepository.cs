using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository
{
    public interface IWareRepository : Base.IRepository<DataModel.WARE>
    {
        /// <summary>
        /// Returns the goods whose ids are in the given list.
        /// </summary>
        IEnumerable<DataModel.WARE> GetWareList(List<int> wareIdList);
        IEnumerable<DataModel.WARE> GetFinishedWareList(List<int> wareIdList);
    }
}
