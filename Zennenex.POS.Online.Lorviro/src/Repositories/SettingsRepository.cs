/*
 * Repository for SETTING rows; only the caller's DbContext is passed on, and the base Repository
 * supplies the behaviour.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class SettingsRepository : Repository<SETTING>
    {
        public SettingsRepository(DbContext context) : base(context)
        {
        }
    }
}
