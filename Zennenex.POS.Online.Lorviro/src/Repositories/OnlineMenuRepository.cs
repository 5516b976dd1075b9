/*
 * Repository for OnlineMenu rows; it adds nothing beyond passing the DbContext to the base
 * Repository.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class OnlineMenuRepository : Repository<OnlineMenu>
    {
        public OnlineMenuRepository(DbContext context) : base(context)
        {
        }
    }
}
