/*
 * Settings access by id for a session, plus updating a setting's value.
 */
using System.Collections.Generic;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Setting
{
    public interface ISettingService : IBaseService<SETTINGS>
    {
        SETTINGS GetSettingById(Session session, int id);
        /// <summary>
        /// params lets several ids be requested in one call.
        /// </summary>
        IEnumerable<SETTINGS> GetSettings(Session session, params int[] id);

        void UpdateSetting(Session session, int id, string newValue);

    }
}
