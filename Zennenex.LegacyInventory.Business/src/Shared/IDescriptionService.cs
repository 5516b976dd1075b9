/*
 * Service for Description entities and their links to wares, ware categories and formulas. The
 * alias makes Description refer to the LegacyInventory entity model type.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using Description = Zennenex.POS.Model.LegacyInventory.EntityModels.Description;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IDescriptionService : IEntityService<Description>
    {
        Description AddWithIdentity(Description entity);
        bool Exists(int id);
        List<Ware> GetSelectedWares(int id);
        List<WareCategory> GetSelectedWareCategories(int id);
        List<DescriptionFormula> GetDescriptionFormulas(int id);
        /// <summary>
        /// Each Save method takes the description id first and the items to link to it second.
        /// </summary>
        void SaveSelectedWares(int descriptionId, List<int> wareIds);
        void SaveSelectedWareCategories(int descriptionId, List<int> wareCategoryIds);
        void SaveDescriptionFormulas(int descriptionId, List<DescriptionFormula> wareIds);
    }
}
