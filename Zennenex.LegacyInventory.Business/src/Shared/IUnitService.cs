/*
 * Unit service that also manages relations between a primary unit and its secondary units.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IUnitService: IEntityService<Unit>
    {
        Unit AddWithIdentity(Unit entity);
        List<UnitRelation> GetUnitRelation(int id);
        List<Unit> GetSecondaryUnit(int id);
        /// <summary>
        /// Relations are saved under the primary unit's id.
        /// </summary>
        void SaveUnitRelation(int primaryUnitId, List<UnitRelation> unitRelations);
    }
}
