/*
 * Entity service for ware categories that adds identity-preserving inserts, an existence check and
 * bulk index-status updates, each handed to the repository or the base GetSingle.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareCategoryService : GenericEntityService<WareCategory, IWareCategoryRepository>, IWareCategoryService
    {
        public WareCategoryService(IWareCategoryRepository repository) : base(repository) { }

        #region IWareCategoryService Members

        /// <summary>
        /// Returns the same instance it was given, as left by the repository call.
        /// </summary>
        public WareCategory AddWithIdentity(WareCategory entity)
        {
            _repository.AddWithIdentity(entity);
            return entity;
        }

        public bool Exists(int id)
        {
            // Exists is true exactly when GetSingle finds a category with this id, and false when
            // it yields null.
            var entity = GetSingle(wc => wc.Id == id);
            return entity != null;
        }

        public void UpdateWareAndCategoryIndexStatus(List<WareCategory> wareCategories)
        {
            _repository.UpdateWareAndCategoryIndexStatus(wareCategories);
        }

        public List<WareCategory> GetWareCategory(List<int> Ids)
        {
            return _repository.GetWareCategory(Ids);
        }

        #endregion
    }
}
