/*
 * Reads SETTINGS rows through the base repository, either by one id or by a set of ids.
 */
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Base
{
    internal class SettingRepository : Repository <SETTINGS>,ISettingRepository
    {
        public SettingRepository(ZennenexDbContext context) : base(context)
        {
        }

        public SETTINGS GetSettingById(int id)
        {
            return FirstOrDefault(s => s.SETTING_ID == id);
        }

        /// <summary>
        /// Returns the settings whose SETTING_ID is in the given ids; an empty array matches no
        /// rows.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SETTINGS> GetSettingList(params int[] id)
        {
            return GetMany(s => id.Contains(s.SETTING_ID));
        }
    }
}
