/*
 * Loads menu categories, wares and images from the menu and category services for the order menu.
 * Each method logs any exception under "WPF-BLL" and rethrows it as an ApplicationException that
 * carries only the original message. GetAllFoodCategories keeps only active categories and their
 * active wares, orders the categories by index and then rebuilds each ware's description list. How
 * it rebuilds that list depends on the SelectDescriptionType in the current settings.
 */
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.DependencyInjection;

using Zennenex.POS.Model.LegacyInventory.EntityModels;

using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.SettingController.Business;

namespace Zennenex.POS.BusinessLogic.Console.Order.Menu
{
    public class FoodCategory
    {
        /// <summary>
        /// Static initializers run in textual order, so this name is set before Logger below reads
        /// it.
        /// </summary>
        public static String LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        static private readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);

        public FoodCategory()
        {

        }


        /// <summary>
        /// Returns the service list as is; this is the only instance method here that wraps its
        /// failures.
        /// </summary>
        public List<MyWareCategoryImage> GetAllWareCategoryImages()
        {
            try
            {
                return Controller.GetService<IMenuService>().GetAllWareCategoryImages();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public static List<MyWareImage> GetAllWareImages()
        {
            try
            {
                return Controller.GetService<IMenuService>().GetAllWareImages();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }


        public static List<WareCategory> GetAllFoodCategories()

        {
            try
            {
                // Only categories with IsActive true are kept. A null WareCategoryIndex sorts as
                // 1000, so categories with indexes 3, null and 1 come out as 1, 3, null.
                List<WareCategory> WareCategories =((from wc in Controller.GetService<IMenuService>().GetWareCategoriesWithWareDescriptions() where wc.IsActive == true select wc).OrderBy(wc => (wc.WareCategoryIndex == null) ? 1000 : wc.WareCategoryIndex)).ToList();

                foreach (WareCategory wc in WareCategories)
                {
                    // Replaces each category's Wares with only its active wares, changing the
                    // entities the service returned rather than copies of them.
                    wc.Wares = wc.Wares.Where(w => w.IsActive == true).ToList();                    
                }
                // CategoryCustomized gives each ware its category's descriptions, WareCustomized
                // keeps the descriptions loaded with the ware, and any other value gives every
                // ware all descriptions.
                if (Zennenex.POS.SettingController.Business.Services.CurrentSettings.SelectDescriptionType == Zennenex.Infrastructure.Enums.SelectDescriptionType.CategoryCustomized)
                {
                    // All category-description rows are fetched in one call before the loops,
                    // instead of once per category.
                    List<WareCategoryDescription> WareCategoryDescriptions = (Controller.GetService<IWareCategoryDescriptionService>().GetAll("Description").ToList());
                    foreach (WareCategory wc in WareCategories)
                    {
                        // This deferred query runs again for each ware of the category, filtering
                        // the in-memory list each time.
                        var _selectedDscs = (from c in WareCategoryDescriptions where c.WareCategoryId == wc.Id select c);
                        foreach (var ware in wc.Wares)
                        {
                            // Clearing drops the descriptions loaded with the ware. A category
                            // with 3 descriptions and 4 wares ends up with 12 new WareDescription
                            // links.
                            ware.WareDescriptions.Clear();
                            foreach (var Dsc in _selectedDscs)
                            {
                                ware.WareDescriptions.Add(new WareDescription()
                                {
                                    Ware = ware,
                                    WareId = ware.Id,
                                    DescriptionId = Dsc.DescriptionId,
                                    Description = Dsc.Description,
                                });
                            }
                        }
                    }
                }
                else
                {
                    // Under WareCustomized neither branch runs, so wares keep their own loaded
                    // WareDescriptions.
                    if (Zennenex.POS.SettingController.Business.Services.CurrentSettings.SelectDescriptionType != Zennenex.Infrastructure.Enums.SelectDescriptionType.WareCustomized)
                    {
                        // Every Description is fetched once, and the loop below attaches all of
                        // them to each active ware.
                        List<Description> Dscs = Controller.GetService<IDescriptionService>().GetAll();
                        foreach (WareCategory wc in WareCategories)
                        {
                            foreach (var ware in wc.Wares)
                            {
                                ware.WareDescriptions.Clear();
                                foreach (var Dsc in Dscs)
                                {
                                    ware.WareDescriptions.Add(new WareDescription()
                                    {
                                        Ware = ware,
                                        WareId = ware.Id,
                                        DescriptionId = Dsc.Id,
                                        Description = Dsc,
                                    });
                                }
                            }
                        }

                    }
                }
                return WareCategories;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }

        }


        /// <summary>
        /// Passes the edited categories to IWareCategoryService to persist, with the same
        /// log-and-rethrow handling.
        /// </summary>
        public static void UpdateWareAndCategoryIndexStatus(List<WareCategory> wareCategories)
        {
            try
            {
                Controller.GetService<IWareCategoryService>().UpdateWareAndCategoryIndexStatus(wareCategories);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the categories for the given ids from IWareCategoryService; failures are logged
        /// and rethrown as ApplicationException.
        /// </summary>
        public static List<WareCategory> GetWareCategory(List<int> Ids)
        {
            try
            {
                return Controller.GetService<IWareCategoryService>().GetWareCategory(Ids);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

    }
}
