/*
 * Repository for WARE_CATEGORY rows, inheriting unchanged from Repository over the caller's
 * DbContext.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class WareCategoryRepository : Repository<WARE_CATEGORY>
    {
        public WareCategoryRepository(DbContext context) : base(context)
        {
        }
    }
}
