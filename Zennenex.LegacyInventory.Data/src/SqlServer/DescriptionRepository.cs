/*
 * Repository for Description entities that adds AddWithIdentity. That method inserts through the
 * context's identity insert and returns the same instance it was given, not a reloaded row.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class DescriptionRepository : GenericEntityRepository<Description, LegacyInventoryContext>, IDescriptionRepository
    {
        public Description AddWithIdentity(Description entity)
        {
            using (var context = this.Context)
            {
                context.InsertDescriptionWithIdentity(entity);
                return entity;
            }
        }
    }
}
