/*
 * Gathers the items used by the ware formulas of the given menus. The second overload also takes a
 * dictionary of wares to exclude.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareFormulaService : IEntityService<WareFormula>
    {
        List<Item> GetItems(List<int> menuIds);
        List<Item> GetItems(List<int> menuIds, Dictionary<int, List<int>> excludedWares);
    }
}
