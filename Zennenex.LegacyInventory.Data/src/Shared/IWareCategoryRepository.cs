/*
 * Ware category repository that inserts through AddWithIdentity, fetches the categories matching a
 * list of ids, and updates the ware and category index status for a given list of categories.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IWareCategoryRepository : IEntityRepository<WareCategory>
    {
        WareCategory AddWithIdentity(WareCategory entity);
        void UpdateWareAndCategoryIndexStatus(List<WareCategory> wareCategories);
        List<WareCategory> GetWareCategory(List<int> Ids);
        /// <summary>
        /// Pushes local ware categories to the Zennenex club store.
        /// </summary>
        void SyncWareCategoriesWithZennenexClub();
    }
}
