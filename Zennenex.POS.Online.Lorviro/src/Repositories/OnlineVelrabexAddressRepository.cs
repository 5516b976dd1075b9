using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    /// <summary>
    /// Repository for OnlineVelrabexAddress rows; behaviour is inherited unchanged from the base
    /// repository.
    /// </summary>
    public class OnlineVelrabexAddressRepository : Repository<OnlineVelrabexAddress>
    {
        public OnlineVelrabexAddressRepository(DbContext context) : base(context)
        {
        }
    }
}
