/*
 * Menu service that stores Menu entities and reads the wares, ware categories, descriptions,
 * containers and images attached to menus. Most readers come in two forms, one for a single menu
 * id and one for a list of ids.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IMenuService : IEntityService<Menu>
    {
        Menu AddWithIdentity(Menu entity);
        List<WareCategory> GetWareCategories(int menuId);
        List<WareCategory> GetWareCategories(List<int> menuIds);
        List<MenuContainer> GetMenuCountainers(int menuId);
        List<Ware> GetWares(int menuId);
        List<Ware> GetWares(List<int> menuIds);
        /// <summary>
        /// This overload narrows the menu's wares to one ware category.
        /// </summary>
        List<Ware> GetWares(int menuId, int wareCategoryId);
        List<Description> GetDescriptions();
        List<WareCategoryDescription> GetWareCategoryDescriptions(List<int> menuIds);
        List<WareDescription> GetWareDescriptions(List<int> menuIds);
        List<Menu> Get(List<int> menuIds);
        List<MenuContainer> GetMenuContainers(List<int> menuIds);
        /// <summary>
        /// This overload takes a ware id, not a menu id.
        /// </summary>
        List<Description> GetDescriptions(int wareId);
        /// <summary>
        /// SaveMenuContainers and DeleteMenuContainers both take the menu id as the key.
        /// </summary>
        void SaveMenuContainers(int menuId, List<MenuContainer> menuContainers);
        void DeleteMenuContainers(int menuId);
        List<MyWareImage> GetAllWareImages();
        List<MyWareCategoryImage> GetAllWareCategoryImages();
        List<WareCategory> GetWareCategoriesWithWareDescriptions();
    }
}
