/*
 * Contract for managing Description records and their links to wares and ware categories. It
 * offers separate add operations, listing and lookup, and add and delete calls for each link type.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IDescriptionService
    {
        Description Add(Description description);

        Description AddWithIdentity(Description description);

        Description Update(Description description);

        List<Description> GetAll();

        Description Get(int id);

        List<WareCategoryDescription> GetWareCategoryDescriptions();

        WareCategoryDescription AddWareCategoryDescription(WareCategoryDescription wcd);

        /// <summary>
        /// Link deletion takes the link object itself, not an id.
        /// </summary>
        void DeleteWareCategoryDescription(WareCategoryDescription wcd);

        List<WareDescription> GetWareDescriptions();

        WareDescription AddWareDescription(WareDescription wd);

        void DeleteWareDescription(WareDescription wd);

        /// <summary>
        /// Checks by integer id whether a description is present.
        /// </summary>
        bool Exists(int p);
    }
}
