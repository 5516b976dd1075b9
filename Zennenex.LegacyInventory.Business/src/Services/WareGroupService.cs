/*
 * Keeps track of which wares belong to a ware group. Reading loads the group with its links, each
 * linked ware and its category, then returns the wares. Saving compares the stored links with the
 * wanted ware ids. It deletes or adds link records through a link repository taken from the
 * service locator, and leaves links that are in both sets untouched.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{

    internal class WareGroupService : GenericEntityService<WareGroup, IWareGroupRepository>, IWareGroupService
    {
        public WareGroupService(IWareGroupRepository repository) : base(repository) { }

        public List<Ware> GetSelectedWares(int id)
        {
            var result = _repository.GetSingle(wp => wp.Id == id, "WareGroupWares.Ware.WareCategory");
            // An unknown group id yields an empty list rather than null.
            if (result == null)
                return new List<Ware>();
            return result.WareGroupWares.Select(wd => wd.Ware).ToList();
        }

        public void SaveSelectedWares(int wareGroupId, List<int> wareIds)
        {
            // The link repository is resolved when the method runs, not injected into the
            // constructor.
            var wareGroupWareRepository = Controller.GetService<IWareGroupWareRepository>();
            var allSelectedWares = wareGroupWareRepository.GetMany(wgw => wgw.WareGroupId == wareGroupId).ToList();
            var allWareIds = allSelectedWares.Select(awg => awg.WareId).ToList();
            // Example: stored ware ids {1, 2} and wanted {2, 3} give added {3} and deleted {1},
            // and the link for 2 is left alone.
            var added = wareIds.Where(wi => !allWareIds.Contains(wi)).ToList();
            var deleted = allWareIds.Where(awi => !wareIds.Contains(awi)).ToList();

            foreach (var deletedWareId in deleted)
            {
                var deletedWareGroupWare = allSelectedWares.Where(awg => awg.WareId == deletedWareId).FirstOrDefault();
                if (deletedWareGroupWare != null)
                    wareGroupWareRepository.Delete(deletedWareGroupWare);
            }

            // A ware id that appears twice in wareIds and is not yet stored appears twice in
            // added, so two links are created for it.
            foreach (var ware in added)
            {
                var newWareGroupWare = new WareGroupWare();
                newWareGroupWare.WareGroupId = wareGroupId;
                newWareGroupWare.WareId = ware;
                wareGroupWareRepository.Add(newWareGroupWare);
            }
        }
    }
}
