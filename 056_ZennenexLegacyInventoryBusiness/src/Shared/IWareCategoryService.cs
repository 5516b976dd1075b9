using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    /// <summary>
    /// Entity service for ware categories.
    /// </summary>
    public interface IWareCategoryService : IEntityService<WareCategory>
    {
        /// <summary>
        /// Adds the category and returns it with its generated key.
        /// </summary>
        WareCategory AddWithIdentity(WareCategory entity);
        bool Exists(int id);
    }
}
