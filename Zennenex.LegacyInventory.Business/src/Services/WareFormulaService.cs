/*
 * Resolves menus to the items their ware formulas use, loading each formula together with its
 * Item. One overload returns the items of every formula of the given menus. The other first drops
 * the formulas whose menu and ware pair is listed as excluded.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareFormulaService : GenericEntityService<WareFormula, IWareFormulaRepository>, IWareFormulaService
    {
        public WareFormulaService(IWareFormulaRepository repository)
            : base(repository)
        {
        }

        public List<Item> GetItems(List<int> menuIds)
        {
            var queryResult = _repository.GetMany(wf => menuIds.Contains(wf.MenuId), "Item");
            // Items are not deduplicated: an item used by two formulas of the requested menus
            // appears twice.
            return queryResult.Select(wf => wf.Item).ToList();
        }

        /// <summary>
        /// excludedWares maps a menu id to ware ids to skip for that menu only. Example: {5: [12]}
        /// removes every formula of menu 5 with WareId 12, while ware 12 under other menus stays.
        /// </summary>
        public List<Item> GetItems(List<int> menuIds, Dictionary<int, List<int>> excludedWares)
        {
            var queryResult = _repository.GetMany(wf => menuIds.Contains(wf.MenuId), "Item");
            foreach (var menuId in excludedWares.Keys)
            {
                foreach (var wareId in excludedWares[menuId])
                {
                    // The matches are copied to a list before removal, so queryResult is not
                    // changed while this query is enumerating it.
                    var removeResults = queryResult.Where(wf => wf.MenuId == menuId & wf.WareId == wareId).ToList();
                    foreach (var removeResult in removeResults)
                    {
                        queryResult.Remove(removeResult);
                    }
                }
            }
            return queryResult.Select(wf => wf.Item).ToList();
        }
    }
}
