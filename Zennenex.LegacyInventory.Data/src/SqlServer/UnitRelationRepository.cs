/*
 * Exposes UnitRelation entities through the inherited generic repository over
 * LegacyInventoryContext and adds nothing of its own.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
 
namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class UnitRelationRepository : GenericEntityRepository<UnitRelation, LegacyInventoryContext>, IUnitRelationRepository
    {
    }
}
