/*
 * WareCategory entity service with an existence check, a batch update of index status for wares
 * and categories, and lookup by a list of ids.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IWareCategoryService : IEntityService<WareCategory>
    {
        WareCategory AddWithIdentity(WareCategory entity);
        bool Exists(int id);
        void UpdateWareAndCategoryIndexStatus(List<WareCategory> wareCategories);
        List<WareCategory> GetWareCategory(List<int> Ids);
    }
}
