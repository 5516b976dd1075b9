/*
 * Extends the generic ware category repository with calls that each open a context from
 * base.Context in a using block and pass their arguments to a context routine of the same name.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareCategoryRepository : GenericEntityRepository<WareCategory, LegacyInventoryContext>, IWareCategoryRepository
    {
        public WareCategory AddWithIdentity(WareCategory entity)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.InsertWareCategoryWithIdentity(entity);

                // Returns the instance that was passed in, so the caller sees whatever the insert
                // routine set on it.
                return entity;
            }
        }

        /// <summary>
        /// Passes the id list straight through, so handling of an empty or null list is left to the
        /// context routine.
        /// </summary>
        public List<WareCategory> GetWareCategory(List<int> Ids)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.GetWareCategory(Ids);
            }
        }

        public void SyncWareCategoriesWithZennenexClub()
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.SyncWareCategoriesWithZennenexClub();
            }
        }

        public void UpdateWareAndCategoryIndexStatus(List<WareCategory> wareCategories)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.UpdateWareAndCategoryIndexStatus(wareCategories);
            }
        }
    }
}
