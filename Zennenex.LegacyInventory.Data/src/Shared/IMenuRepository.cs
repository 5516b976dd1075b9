/*
 * Menu repository contract with queries for menu containers, with or without ware descriptions.
 * These come back as IQueryable, so callers can keep composing them before they run. It also
 * inserts menus, lists all ware and ware category images, and deletes a menu's containers by menu
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IMenuRepository : IEntityRepository<Menu>
    {
        IQueryable<MenuContainer> GetMenuContainers();

        IQueryable<MenuContainer> GetMenuContainersWithWareDescriptions();

        Menu AddWithIdentity(Menu entity);

        List<MyWareImage> GetAllWareImages();

        List<MyWareCategoryImage> GetAllWareCategoryImages();

        void DeleteMenuContainers(int menuId);
    }
}
