using Zennenex.POS.Data.Context;
using Zennenex.POS.Data.DataModel;

namespace Zennenex.POS.Data.Repository.Base
{
    internal class SettingRepository : Repository <SETTINGS>,ISettingRepository
    {
        public SettingRepository(ZennenexDbContext context) : base(context)
        {
        }
    }
}
