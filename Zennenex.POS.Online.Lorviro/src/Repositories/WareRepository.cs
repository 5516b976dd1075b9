/*
 * Repository for WARE rows; the given DbContext goes to the base Repository, which provides the
 * behaviour.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class WareRepository : Repository<WARE>
    {
        public WareRepository(DbContext context) : base(context)
        {
        }
    }
}
