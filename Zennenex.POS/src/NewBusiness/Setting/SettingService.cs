/*
 * Reads and updates settings by id through a unit of work bound to the caller's session, opened
 * and disposed for each call. UpdateSetting changes only the value text and then saves.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.NewBusiness.Setting
{
    public class SettingService : BaseService<SETTINGS>, ISettingService
    {
        public SETTINGS GetSettingById(Session session, int id)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return uow.Setting.GetSettingById(id);
            }
        }

        /// <summary>
        /// The params array is copied with ToArray before it reaches the repository. A call with no
        /// ids passes an empty array.
        /// </summary>
        public IEnumerable<SETTINGS> GetSettings(Session session, params int[] id)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return uow.Setting.GetSettingList(id.ToArray());
            }
        }

        /// <summary>
        /// Looks up the setting by id, sets its value, hands it to the repository's Update, then saves.
        /// </summary>
        public void UpdateSetting(Session session, int id, string newValue)
        {
            using (var uow = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                var setting = uow.Setting.GetSettingById(id);
                setting.SETTING_VALUE_VC = newValue;
                uow.Setting.Update(setting);
                uow.Save();
            }
        }

    }
}
