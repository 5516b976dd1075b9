/*
 * Lists WARE rows whose WARE_ID is in a given list, either all of them or only those with
 * WareStatus 0.
 */
using System.Collections.Generic;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository
{
    public class WareRepository : Base.Repository <WARE>, IWareRepository
    {
        public WareRepository(ZennenexDbContext context) : base(context)
        {
        }

        public IEnumerable<WARE> GetWareList(List<int> wareIdList)
        {
            return GetMany(w => wareIdList.Contains(w.WARE_ID));
        }

        public IEnumerable<WARE> GetFinishedWareList(List<int> wareIdList)
        {
            // Ids in the list whose ware has any status other than 0 are dropped from the result.
            return GetMany(w => wareIdList.Contains(w.WARE_ID) && w.WareStatus == 0);
        }
    }
}
