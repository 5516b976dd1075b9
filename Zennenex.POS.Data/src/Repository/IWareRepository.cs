/*
 * Declares WARE lists filtered by a caller-supplied id list, plus a separate finished-ware
 * variant.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository
{
    public interface IWareRepository : Base.IRepository<Entity.WARE>
    {
        IEnumerable<Entity.WARE> GetWareList(List<int> wareIdList);
        IEnumerable<Entity.WARE> GetFinishedWareList(List<int> wareIdList);
    }
}
