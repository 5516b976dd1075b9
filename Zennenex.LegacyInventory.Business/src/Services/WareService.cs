/*
 * Handles wares through the generic entity service, adding lookups and formula maintenance. Most
 * methods pass their arguments straight to the ware repository. GetMenuList and GetWareFormulas
 * load a ware with related data by include paths and return an empty list for an unknown id.
 * SaveWareFormulas matches a ware's stored formulas against an incoming list, then edits, deletes
 * and inserts so the stored set follows the incoming one.
 */
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareService : GenericEntityService<Ware, IWareRepository>, IWareService
    {
        public WareService(IWareRepository repository)
            : base(repository)
        {
        }

        public Ware AddWithIdentity(Ware entity)
        {
            // Returns the caller's own object, so whatever the repository sets on it during
            // AddWithIdentity is visible to the caller.
            _repository.AddWithIdentity(entity);

            return entity;
        }

        public bool Exists(int id)
        {
            // True only when GetSingle finds a ware with this id.
            var ware = this.GetSingle(w => w.Id == id);

            return ware != null;
        }

        public List<ItemMinimumQuantity> CalculateInventoryTransactionsItemMinimumQuantity(int? branchId)
        {
            return _repository.CalculateInventoryTransactionsItemMinimumQuantity(branchId);
        }

        public void SaveStatus(int? wareId, bool status)
        {
            _repository.SaveStatus(wareId, status);
        }

        public List<WareInfo> GetWares(List<int> Ids)
        {
            return _repository.GetWares(Ids);
        }

        public List<Menu> GetMenuList(int id)
        {
            // The string is an include path, so each container's Menu is loaded together with the
            // ware.
            var ware = _repository
                .GetSingle(w => w.Id == id, "MenuContainers.Menu");

            if (ware == null)
            {
                return new List<Menu>();
            }

            var menuList = ware
                .MenuContainers.Select(mc => mc.Menu)
                .ToList();

            return menuList;
        }

        public List<WareFormula> GetWareFormulas(int id)
        {
            // Both include paths load the primary and secondary unit of each formula's item
            // together with the ware.
            var ware = _repository
                .GetSingle(w => w.Id == id, "WareFormulas.Item.PrimaryUnit", "WareFormulas.Item.SecondaryUnit");

            if (ware == null)
            {
                return new List<WareFormula>();
            }

            var wareFormulas = ware
                .WareFormulas.ToList();

            return wareFormulas;
        }

        public void SaveWareFormulas(int wareId, List<WareFormula> wareFormulas)
        {
            // Fetched from the container when the method runs, not passed to the constructor.
            var wareFormulaRepository = Controller.GetService<IWareFormulaRepository>();

            var allWareFormulas = wareFormulaRepository
                .GetMany(wdr => wdr.WareId == wareId)
                .ToList();

            // Contains uses WareFormula's equality, so the split into save, update and delete
            // lists depends on how that type compares. All three lists are built before any write.
            var wareFormulasToSave = wareFormulas
                .Where(wf => !allWareFormulas.Contains(wf))
                .ToList();

            var wareFormulasToUpdate = wareFormulas
                .Where(wf => allWareFormulas.Contains(wf))
                .ToList();

            var wareFormulasToDelete = allWareFormulas
                .Where(awf => !wareFormulas.Contains(awf))
                .ToList();

            // update wareFormulas
            foreach (var wareFormulaToUpdate in wareFormulasToUpdate)
            {
                foreach (var existingWareFormula in allWareFormulas)
                {
                    if (wareFormulaToUpdate.ItemId == existingWareFormula.ItemId)
                    {
                        // The incoming formula takes the Id of the first stored formula with the
                        // same ItemId, so Edit addresses that stored row. The break stops after
                        // the first match.
                        wareFormulaToUpdate.Id = existingWareFormula.Id;
                        wareFormulaRepository.Edit(wareFormulaToUpdate);

                        break;
                    }
                }
            }

            // delete wareFormulas
            foreach (var wareFormulaToDelete in wareFormulasToDelete)
            {
                // The order is update, delete, insert. Example: stored A and B with incoming B and
                // C gives an edit of B, a delete of A and an add of C.
                wareFormulaRepository.Delete(wareFormulaToDelete);
            }

            // insert others
            foreach (var wareFormulaToSave in wareFormulasToSave)
            {
                wareFormulaRepository.Add(wareFormulaToSave);
            }
        }
    }
}
