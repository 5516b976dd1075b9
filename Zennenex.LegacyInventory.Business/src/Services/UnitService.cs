/*
 * Manages units and the relations from a primary unit to its secondary units. Relations are read
 * by loading the unit with its PrimaryUnitRelations and their SecondaryUnit, and an unknown unit
 * id yields an empty list. Saving relations pulls the relation repository from Controller and
 * splits the incoming list into deletes, edits and adds against the stored relations for that
 * primary unit.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.LegacyInventory.Data.Shared;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    class UnitService : GenericEntityService<Model.Unit, IUnitRepository>, IUnitService
    {
        public UnitService(IUnitRepository repository)
            : base(repository)
        {
        }

        public Unit AddWithIdentity(Unit entity)
        {
            return this._repository.AddWithIdentity(entity);
        }

        public List<Model.UnitRelation> GetUnitRelation(int id)
        {
            // The path loads each relation together with its secondary unit.
            var unit = _repository.GetSingle(u => u.Id == id, "PrimaryUnitRelations.SecondaryUnit");
            if (unit == null) return new List<Model.UnitRelation>();

            return unit.PrimaryUnitRelations.ToList();
        }

        public void SaveUnitRelation(int primaryUnitId, List<Model.UnitRelation> unitRelations)
        {
            // Obtained from Controller at call time rather than through the constructor.
            var unitRelationRepository = Controller.GetService<IUnitRelationRepository>();

            var allUnitRelations = unitRelationRepository.GetMany(ur => ur.PrimaryUnitId == primaryUnitId).ToList();
            
            // Contains uses the element type's equality, so membership is decided by how
            // UnitRelation compares, not by SecondaryUnitId.
            var adds = unitRelations.Where(Ur => !allUnitRelations.Contains(Ur)).ToList();
            var edits = unitRelations.Where(ur => allUnitRelations.Contains(ur)).ToList();
            var deletes = allUnitRelations.Where(ur => !unitRelations.Contains(ur)).ToList();

            // Deletes run before edits and adds.
            foreach (var delete in deletes)
            {
                unitRelationRepository.Delete(delete);
            }

            foreach (var existingUnitRelation in edits)
            {
                // The entity passed to Edit is the stored relation with the same SecondaryUnitId,
                // not the incoming object.
                var editedUnitRelation = allUnitRelations.Where(aur => aur.SecondaryUnitId == existingUnitRelation.SecondaryUnitId).FirstOrDefault();

                if (editedUnitRelation != null)
                    unitRelationRepository.Edit(editedUnitRelation);
            }

            foreach (var add in adds)
            {
                // A fresh entity is built, so PrimaryUnitId always comes from the argument and any
                // id on the incoming object is not copied.
                Model.UnitRelation unitRelation = new Model.UnitRelation();
                unitRelation.PrimaryUnitId = primaryUnitId;
                unitRelation.SecondaryUnit = add.SecondaryUnit;
                unitRelation.SecondaryUnitId = add.SecondaryUnitId;
                unitRelation.Relation = add.Relation;
                
                unitRelationRepository.Add(unitRelation);
            }
        }

        public List<Unit> GetSecondaryUnit(int id)
        {
            var unit = _repository.GetSingle(u => u.Id == id, "PrimaryUnitRelations.SecondaryUnit");
            if (unit == null) return new List<Unit>();

            // Projects each relation to its secondary unit, in the same order as the loaded
            // relations.
            return unit.PrimaryUnitRelations.Select(pur => pur.SecondaryUnit).ToList();
        }
    }
}
