using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    /// <summary>
    /// Repository for OnlineOrdersVelrabex rows; behaviour is inherited unchanged from the base
    /// repository.
    /// </summary>
    public class OnlineOrderVelrabexRepository : Repository<OnlineOrdersVelrabex>
    {
        public OnlineOrderVelrabexRepository(DbContext context) : base(context)
        {
        }
    }
}
