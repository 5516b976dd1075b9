/*
 * Declares SETTINGS lookups, either one by id or several through a params id array.
 */
using Zennenex.POS.Entity;
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository.Base
{
    public interface ISettingRepository : IRepository<SETTINGS>
    {
        SETTINGS GetSettingById(int id);
        IEnumerable<SETTINGS> GetSettingList(params int[] id);
    }
}
