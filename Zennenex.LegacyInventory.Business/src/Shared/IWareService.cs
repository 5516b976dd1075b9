/*
 * Ware service that handles ware storage, formulas, the menus holding a ware, enable status and
 * minimum item quantities derived from inventory transactions.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareService : IEntityService<Ware>
    {
        Ware AddWithIdentity(Ware entity);
        List<Menu> GetMenuList(int id);
        List<WareFormula> GetWareFormulas(int id);
        bool Exists(int id);
        void SaveWareFormulas(int wareId, List<WareFormula> wareFormulas);
        /// <summary>
        /// branchId is nullable, so the calculation can be requested without a branch.
        /// </summary>
        List<ItemMinimumQuantity> CalculateInventoryTransactionsItemMinimumQuantity(int? branchId);
        void SaveStatus(int? wareId, bool status);
        List<WareInfo> GetWares(List<int> Ids);
    }
}
