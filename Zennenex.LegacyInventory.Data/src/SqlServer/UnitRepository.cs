/*
 * Adds an identity-preserving insert for units on top of the generic repository.
 */
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class UnitRepository : GenericEntityRepository<Unit, LegacyInventoryContext>, IUnitRepository
    {
        public Unit AddWithIdentity(Unit entity)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.InsertUnitWithIdentity(entity);

                // Re-reads the row by the entity's Id in the same context. FirstOrDefault yields
                // null if no row matches.
                return context.Units.Where(u => u.Id == entity.Id).FirstOrDefault();
            }
        }
    }
}
