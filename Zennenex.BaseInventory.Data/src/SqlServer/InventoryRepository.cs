/*
 * SQL Server repository for inventories whose AddWithIdentity inserts through a stored procedure
 * with the caller's Id, then queries that Id.
 */
using System.Linq;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.SqlServer
{
    public class InventoryRepository : GenericEntityRepository<Inventory, BaseInventoryContext>, IInventoryRepository
    {
        public Inventory AddWithIdentity(Inventory entity)
        {
            using (var ctx = this.Context)
            {
                ctx.InsertInventoryWithIdentity(entity);

                // The query goes to the database, so the returned entity reflects what the
                // procedure stored, or is null.
                return ctx.Inventories.Where(i => i.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
