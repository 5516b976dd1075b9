/*
 * Answers menu queries by reading menu containers, which link a menu to a ware, from the menu
 * repository and projecting their wares and ware categories. It joins those results with the
 * description repositories, and a global setting from the setting controller service decides which
 * descriptions a ware gets. SaveMenuContainers reconciles a submitted list of containers against
 * the stored ones by ware id: matched rows get new prices, rows no longer submitted are deleted,
 * and unknown wares are added as new rows.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.Model.SettingController.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services
{
    class MenuService : GenericEntityService<Menu, IMenuRepository>, IMenuService
    {
        /// <summary>
        /// These repositories serve ware and description lookups alongside the base class's
        /// _repository, which holds menus and their containers.
        /// </summary>
        IWareRepository _wareRepository;
        IDescriptionRepository _descriptionRepository;
        IWareDescriptionRepository _wareDescriptionRepository;
        IWareCategoryDescriptionRepository _wareCategoryDescriptionRepository;
        ISettingControllerService _settingControllerService;

        public MenuService(IMenuRepository repository,
                           IDescriptionRepository descriptionRepository,
                           IWareDescriptionRepository wareDescriptionRepository,
                           IWareCategoryDescriptionRepository wareCategoryDescriptionRepository,
                           IWareRepository wareRepository,
                           ISettingControllerService settingControllerService)
            : base(repository)
        {
            _descriptionRepository = descriptionRepository;
            _wareCategoryDescriptionRepository = wareCategoryDescriptionRepository;
            _wareDescriptionRepository = wareDescriptionRepository;
            _wareRepository = wareRepository;
            _settingControllerService = settingControllerService;
        }

        public List<WareCategory> GetWareCategories(int menuId)
        {
            // ToList loads every container before the menu filter, so the filter runs in memory;
            // Distinct collapses a category shared by several wares on the menu.
            return _repository.GetMenuContainers().ToList().Where(mc => mc.MenuId == menuId).Select(m => m.Ware.WareCategory).Distinct().ToList();
        }

        public List<WareCategory> GetWareCategories(List<int> menuIds)
        {
            // This is the same projection for a set of menus; an empty menuIds list yields an
            // empty result.
            return _repository.GetMenuContainers().ToList().Where(mc => menuIds.Contains(mc.MenuId)).Select(m => m.Ware.WareCategory).Distinct().ToList();
        }

        public List<Ware> GetWares(int menuId)
        {
            return _repository.GetMenuContainers().ToList().Where(mc => mc.MenuId == menuId).Select(m => m.Ware).Distinct().ToList();
        }

        public List<Ware> GetWares(List<int> menuIds)
        {
            return _repository.GetMenuContainers().ToList().Where(mc => menuIds.Contains(mc.MenuId)).Select(m => m.Ware).Distinct().ToList();
        }

        public List<Ware> GetWares(int menuId, int wareCategoryId)
        {
            // Both conditions must hold: with menuId 5 and wareCategoryId 2, a ware of category 2
            // on menu 7, or a ware of category 3 on menu 5, is left out.
            return _repository.GetMenuContainers().ToList().Where(mc => mc.MenuId == menuId && mc.Ware.WareCategoryId == wareCategoryId).Select(mc => mc.Ware).Distinct().ToList();
        }

        public List<Description> GetDescriptions()
        {
            return _descriptionRepository.GetAll();
        }

        public List<WareCategoryDescription> GetWareCategoryDescriptions(List<int> menuIds)
        {
            // Unlike GetWareCategories, no ToList precedes the Where, so the menu filter is
            // applied to the repository query itself.
            List<WareCategory> wareCategories = _repository.GetMenuContainers().Where(mc => menuIds.Contains(mc.MenuId)).Select(m => m.Ware.WareCategory).Distinct().ToList();
            var wcds = _wareCategoryDescriptionRepository.GetAll();
            // Descriptions are matched to categories by Id, so only the category ids matter here,
            // not object identity.
            return wcds.Where(wcd => wareCategories.Any(wc => wc.Id == wcd.WareCategoryId)).ToList();
        }

        public List<WareDescription> GetWareDescriptions(List<int> menuIds)
        {
            // This reuses GetWares(List<int>); a description is kept when its WareId belongs to
            // any ware on the given menus.
            List<Ware> wares = GetWares(menuIds);
            var wcds = _wareDescriptionRepository.GetAll();
            return wcds.Where(wd => wares.Any(w => w.Id == wd.WareId)).ToList();
        }

        public List<MyWareImage> GetAllWareImages()
        {
            return _repository.GetAllWareImages();
        }

        public List<MyWareCategoryImage> GetAllWareCategoryImages()
        {
            return _repository.GetAllWareCategoryImages();
        }

        /// <summary>
        /// The categories of the wares on any menu, with their wares' descriptions loaded.
        /// </summary>
        public List<WareCategory> GetWareCategoriesWithWareDescriptions()
        {
            return _repository.GetMenuContainersWithWareDescriptions().ToList().Select(m => m.Ware.WareCategory).Distinct().ToList();
        }

        public List<Menu> Get(List<int> menuIds)
        {
            // An empty menuIds list matches no menu and returns an empty list.
            return _repository.GetMany(m => menuIds.Contains(m.Id)).ToList();
        }

        public List<MenuContainer> GetMenuContainers(List<int> menuIds)
        {
            return _repository.GetMenuContainers().Where(mc => menuIds.Contains(mc.MenuId)).ToList();
        }

        public Menu AddWithIdentity(Menu entity)
        {
            // The caller gets back the same instance it passed in.
            _repository.AddWithIdentity(entity);
            return entity;
        }
        public List<Description> GetDescriptions(int wareId)
        {
            // The global SelectDescriptionType setting decides where a ware's selectable
            // descriptions come from.
            switch (_settingControllerService.GlobalSettings
                                         .SelectDescriptionType)
            {
                case SelectDescriptionTypes.AllDescriptions:
                    return _descriptionRepository.GetAll();

                case SelectDescriptionTypes.WareCategoryDescriptions:
                    // A ware without a category falls back to every description, as in the
                    // AllDescriptions case.
                    int? wareCategoryId = _wareRepository.GetSingle(w => w.Id == wareId).WareCategoryId;
                    if (wareCategoryId == null)
                        return _descriptionRepository.GetAll();
                    else
                        return _wareCategoryDescriptionRepository.GetMany(wcd => wcd.WareCategoryId ==
                                                                           wareCategoryId.Value, "Description")
                                                               .Select(wcd => wcd.Description).ToList();

                // There is no fallback here: a ware with no ware descriptions gets an empty list.
                case SelectDescriptionTypes.WareDescriptions:
                    return _wareDescriptionRepository.GetMany(wd => wd.WareId == wareId, "Description")
                                                     .Select(wd => wd.Description).ToList();

                // Any other setting value yields an empty list.
                default:
                    return new List<Description>();
            }
        }

        public List<MenuContainer> GetMenuCountainers(int id)
        {
            // The include path loads each container's ware and its category with the menu; an
            // unknown id gives an empty list.
            Menu menu = _repository.GetSingle(mc => mc.Id == id, "MenuContainers.Ware.WareCategory");
            if (menu == null)
                return new List<MenuContainer>();
            else
            {
                return menu.MenuContainers.ToList();
            }
        }

        public void DeleteMenuContainers(int menuId)
        {
            _repository.DeleteMenuContainers(menuId);
        }

        public void SaveMenuContainers(int menuId, List<MenuContainer> menuContainers)
        {
            // The container repository is resolved through Controller.GetService when the method
            // is called, not injected in the constructor.
            var menuContainerRepository = Controller.GetService<IMenuContainerRepository>();
            List<MenuContainer> existingMenuContainers = menuContainerRepository.GetMany(mc => mc.MenuId == menuId)
                                                                                .ToList();
            // The lists are split by WareId: with stored wares {1,2,3} and submitted {2,3,4}, ware
            // 4 is new, wares 2 and 3 are edited, and ware 1 is deleted.
            List<int> allwareIds = existingMenuContainers.Select(amc => amc.WareId).ToList();
            List<int> wareId = menuContainers.Select(mc => mc.WareId).ToList();
            List<MenuContainer> newMenuContainers = menuContainers.Where(mcw => !allwareIds.Contains(mcw.WareId)).ToList();
            List<MenuContainer> editedMenuContainers = menuContainers.Where(w => allwareIds.Contains(w.WareId)).ToList();
            var deletedMenuContainers = existingMenuContainers.Where(amc => !wareId.Contains(amc.WareId)).ToList();

            // Only Price and Price2 are copied onto the stored entity; any other submitted fields
            // are ignored. If two submitted containers share a WareId, both edit the same stored
            // row, and the later one's prices remain.
            foreach (var editedMenuContainer in editedMenuContainers)
            {
                foreach (var existingMenuContainer in existingMenuContainers)
                {
                    if (editedMenuContainer.WareId == existingMenuContainer.WareId)
                    {
                        existingMenuContainer.Price = editedMenuContainer.Price;
                        existingMenuContainer.Price2 = editedMenuContainer.Price2;
                        menuContainerRepository.Edit(existingMenuContainer);
                        break;
                    }
                }
            }
            foreach (var deletedMenuContainer in deletedMenuContainers)
            {
                // The lookup compares by reference against existingMenuContainers, the list
                // deletedMenuContainers was drawn from, so the entity being deleted is the tracked
                // object.
                var finalDeletedMenuContainer = existingMenuContainers.Where(dmc => ReferenceEquals(dmc, deletedMenuContainer)).FirstOrDefault();
                
                if (finalDeletedMenuContainer != null)
                    menuContainerRepository.Delete(finalDeletedMenuContainer); 
            }

            // Each new row is built fresh, with MenuId taken from the parameter rather than from
            // the submitted object. A WareId that is submitted twice adds two rows.
            foreach (var newMenuContainer in newMenuContainers)
            {
                MenuContainer menuContainer = new MenuContainer();
                menuContainer.Price = newMenuContainer.Price;
                menuContainer.Price2 = newMenuContainer.Price2;
                menuContainer.MenuId = menuId;
                menuContainer.WareId = newMenuContainer.WareId;
                menuContainerRepository.Add(menuContainer);
            }
        }      
    }
}
