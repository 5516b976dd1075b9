/*
 * Repository for WARE_CATEGORY_DESCRIPTION rows; the constructor passes the given DbContext to the
 * base Repository and adds nothing.
 */
using System.Data.Entity;
using Zennenex.POS.Online.Core.Repositories;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Repositories
{
    public class WareCategoryDescriptionRepository : Repository<WARE_CATEGORY_DESCRIPTION>
    {
        public WareCategoryDescriptionRepository(DbContext context) : base(context)
        {
        }
    }
}
