/*
 * Serves menu data from LegacyInventoryContext through eager-loaded menu-container queries, image
 * lists, an identity-preserving insert and bulk removal of one menu's containers. Reads and
 * inserts open a context through base.Context or a new LegacyInventoryContext. Container deletion
 * goes through the injected container repository instead of this class's own context.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class MenuRepository : GenericEntityRepository<Menu, LegacyInventoryContext>, IMenuRepository
    {
        /// <summary>
        /// Injected container repository; DeleteMenuContainers uses it for both the lookup and each
        /// delete.
        /// </summary>
        private readonly IMenuContainerRepository _menuContainerRepository;

        public MenuRepository(IMenuContainerRepository menuContainerRepository)
        {
            _menuContainerRepository = menuContainerRepository;
        }

        /// <summary>
        /// Builds a deferred query on a new context that eager-loads Menu and Ware.WareCategory, so
        /// the SQL runs when the caller enumerates it.
        /// </summary>
        public IQueryable<MenuContainer> GetMenuContainers()
        {
            return new LegacyInventoryContext().MenuContainers.Include("Menu").Include("Ware.WareCategory");
        }

        public List<MyWareImage> GetAllWareImages()
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.GetAllWareImages();
            }
        }

        public List<MyWareCategoryImage> GetAllWareCategoryImages()
        {
            using (LegacyInventoryContext context = base.Context)
            {
                return context.GetAllWareCategoryImages();
            }
        }

        public IQueryable<MenuContainer> GetMenuContainersWithWareDescriptions()
        {
            return new LegacyInventoryContext().MenuContainers.Include("Menu").Include("Ware.WareCategory").Include("Ware.WareDescriptions.Description");
        }

        public Menu AddWithIdentity(Menu entity)
        {
            using (LegacyInventoryContext context = base.Context)
            {
                context.InsertMenuWithIdentity(entity);
            }
            // Returns the same instance that was passed to the insert.
            return entity;
        }

        public void DeleteMenuContainers(int menuId)
        {
            var menuContainers = _menuContainerRepository.GetMany(p => p.MenuId == menuId);

            // Does nothing when the menu has no containers.
            foreach (var menuContainer in menuContainers)
            {
                _menuContainerRepository.Delete(menuContainer);
            }
        }
    }
}
