/*
 * WareMixed repository that adds no members and relies wholly on the generic base bound to
 * LegacyInventoryContext.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareMixedRepository : GenericEntityRepository<WareMixed, LegacyInventoryContext>, IWareMixedRepository
    {
    }
}
