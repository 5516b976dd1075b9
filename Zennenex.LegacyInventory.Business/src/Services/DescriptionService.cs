/*
 * Manages descriptions and the rows that link a description to wares, ware categories and
 * formulas. The read methods load one description with the listed include paths and return its
 * linked items. If no description has the id, they return an empty list. The save methods resolve
 * the link repository from the dependency-injection controller on each call. Each one compares the
 * stored links with the supplied list, then deletes links that are only stored and adds links that
 * are only supplied. Links present in both lists are left alone, except that formulas are also
 * edited.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class DescriptionService : GenericEntityService<Description, IDescriptionRepository>, IDescriptionService
    {
        public DescriptionService(IDescriptionRepository repository)
            : base(repository)
        {
        }

        public Description AddWithIdentity(Description entity)
        {
            // The same instance that was passed in is returned after the repository call, so the
            // caller sees whatever the repository set on it.
            _repository.AddWithIdentity(entity);
            return entity;
        }

        public bool Exists(int id)
        {
            // Exists returns false when GetSingle finds no description with this id.
            var description = GetSingle(d => d.Id == id);
            return description != null;
        }

        public List<Ware> GetSelectedWares(int id)
        {
            // The include path loads each ware's category too, so callers can read
            // Ware.WareCategory from the returned list.
            var description = _repository.GetSingle(d => d.Id == id, new string[] { "WareDescriptions.Ware.WareCategory" });
            if (description == null)
                return new List<Ware>();
            return description.WareDescriptions.Select(wd => wd.Ware).ToList();
        }

        public List<WareCategory> GetSelectedWareCategories(int id)
        {
            var description = _repository.GetSingle(d => d.Id == id, new string[] { "WareCategoryDescriptions.WareCategory" });
            if (description == null)
                return new List<WareCategory>();
            return description.WareCategoryDescriptions.Select(wcd => wcd.WareCategory).ToList();
        }

        public List<DescriptionFormula> GetDescriptionFormulas(int id)
        {
            // Both the primary and the secondary unit of each formula's item are loaded.
            var description = _repository.GetSingle(d => d.Id == id, new string[] { "Formulas.Item.PrimaryUnit", "Formulas.Item.SecondaryUnit" });
            if (description == null)
                return new List<DescriptionFormula>();
            return description.Formulas.ToList();
        }

        public void SaveSelectedWares(int descriptionId, List<int> wareIds)
        {
            IWareDescriptionRepository wareDescriptionsRepository = Infrastructure.DependencyInjection.Controller
                .GetService<IWareDescriptionRepository>();
            var allWareDescriptions = wareDescriptionsRepository.GetMany(wd => wd.DescriptionId == descriptionId).ToList();
            var allWareIds = allWareDescriptions.Select(w => w.WareId).ToList();

            // Example: stored ware ids are {1,2,3} and wareIds is {2,3,4}. Then 4 is added, 1 is
            // deleted, and 2 and 3 are left unchanged. An id that is not yet stored and appears
            // twice in wareIds is added once per occurrence.
            var addedWareIds = wareIds.Where(wId => !allWareIds.Contains(wId)).ToList();
            var deletedWareIds = allWareIds.Where(swId => !wareIds.Contains(swId)).ToList();

            foreach (var deletedWareId in deletedWareIds)
            {
                var wareDescription = allWareDescriptions.Where(wd => wd.WareId == deletedWareId).FirstOrDefault();
                if (wareDescription != null)
                    wareDescriptionsRepository.Delete(wareDescription);
            }
            foreach (var wareId in addedWareIds)
            {
                var wareDescription = new WareDescription();
                wareDescription.WareId = wareId;
                wareDescription.DescriptionId = descriptionId;
                wareDescriptionsRepository.Add(wareDescription);
            }
        }

        public void SaveSelectedWareCategories(int descriptionId, List<int> wareCategoryIds)
        {
            IWareCategoryDescriptionRepository wareCategoryDescriptionRepository = Infrastructure.DependencyInjection.Controller
                .GetService<IWareCategoryDescriptionRepository>();

            var allWareCategoryDescriptions = wareCategoryDescriptionRepository.GetMany(wd => wd.DescriptionId == descriptionId).ToList();
            var allWareCategoryDescriptionIds = allWareCategoryDescriptions.Select(wc => wc.WareCategoryId).ToList();

            // The reconciliation matches the one in SaveSelectedWares, applied to category ids.
            var addedWareCategoryIds = wareCategoryIds.Where(wcId => !allWareCategoryDescriptionIds.Contains(wcId)).ToList();
            var deletedWareCategoryIds = allWareCategoryDescriptionIds.Where(wcId => !wareCategoryIds.Contains(wcId)).ToList();

            foreach (var deletedWareCategoryId in deletedWareCategoryIds)
            {
                var wareCategoryDescription = allWareCategoryDescriptions.Where(wcd => wcd.WareCategoryId == deletedWareCategoryId).FirstOrDefault();
                // Each deleted id was taken from allWareCategoryDescriptions, so the lookup above
                // finds a row for it.
                wareCategoryDescriptionRepository.Delete(wareCategoryDescription);
            }
            foreach (var wareCategoryId in addedWareCategoryIds)
            {
                var wareCategoryDescription = new WareCategoryDescription();
                wareCategoryDescription.WareCategoryId = wareCategoryId;
                wareCategoryDescription.DescriptionId = descriptionId;
                wareCategoryDescriptionRepository.Add(wareCategoryDescription);
            }
        }

        public void SaveDescriptionFormulas(int descriptionId, List<DescriptionFormula> descriptionformula)
        {
            IDescriptionFormulaRepository descriptionFormulaRepository = Infrastructure.DependencyInjection.Controller.GetService<IDescriptionFormulaRepository>();
            var allDescriptionFormulas = descriptionFormulaRepository.GetMany(df => df.DescriptionId == descriptionId).ToList();
            // The split into added, edited and deleted formulas depends on how DescriptionFormula
            // defines equality, because List.Contains uses it.
            var addedDescriptionFormulas = descriptionformula.Where(df => !allDescriptionFormulas.Contains(df)).ToList();
            var editedDescriptionFormulas = descriptionformula.Where(df => allDescriptionFormulas.Contains(df)).ToList();
            var deletedDescriptionFormulas = allDescriptionFormulas.Where(df => !descriptionformula.Contains(df)).ToList();

            // Each edited formula takes the Id of the stored row that has the same ItemId, so Edit
            // updates that row. An edited formula with no stored row sharing its ItemId is not
            // written.
            foreach (var df in editedDescriptionFormulas)
            {
                foreach (var df2 in allDescriptionFormulas)
                {
                    if (df.ItemId == df2.ItemId)
                    {
                        df.Id = df2.Id;
                        descriptionFormulaRepository.Edit(df);
                        break;
                    }
                }
            }
            // Deletes run before adds, so a stored row and a new row for the same item are not
            // both present partway through the method.
            foreach (var df in deletedDescriptionFormulas)
            {
                descriptionFormulaRepository.Delete(df);
            }
            foreach (var df in addedDescriptionFormulas)
            {
                descriptionFormulaRepository.Add(df);
            }
        }
    }
}
