/*
 * SQL Server repository for item categories that inserts through a stored procedure keeping the
 * caller's Id, then reads the stored row back.
 */
using System.Linq;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.SqlServer
{
    public class InventoryItemCategoryRepository : GenericEntityRepository<InventoryItemCategory, BaseInventoryContext>, IInventoryItemCategoryRepository
    {
        public InventoryItemCategory AddWithIdentity(InventoryItemCategory entity)
        {
            using (var ctx = this.Context)
            {
                ctx.InsertInventoryItemCategoryWithIdentity(entity);

                // Reads the row back by the same Id within the same context; FirstOrDefault yields
                // null if no row with that Id exists.
                return ctx.InventoryItemCategories.Where(iic => iic.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
