/*
 * Loads the menu and its ware categories, plus the ware images when the WpfHasImageWare setting is
 * on, and publishes them on the ConsoleWindowVm singleton's Menu. Outside fast-food mode the
 * queries run on a thread-pool thread and the results are applied through the dispatcher. In
 * fast-food mode the same steps run directly on the calling thread. When images are enabled,
 * FillImage resolves one ImageSource per ware id into WareImageSources, using a file from the
 * Images folder beside the executable or a packaged placeholder. IsMenuLoadedSuccessfully is set
 * only after every step has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Order.Menu;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;
using Zennenex.POS.RawInput;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.ConsoleWindow
{
    static class MenuRequirements
    {
        /// <summary>
        /// A shared static cache that the loaders fill and FillImage reads, so it must be assigned
        /// before FillImage runs.
        /// </summary>
        public static List<MyWareImage> WareImages;
        public static List<MyWareCategoryImage> WareCategoryImages;
        /// <summary>
        /// Keyed by ware id and rebuilt from scratch on each load rather than merged.
        /// </summary>
        public static Dictionary<int, ImageSource> WareImageSources;

        public static async void LoadMenuAndImages(Dispatcher dispatcher, ConsoleMode consoleMode)
        {
            
            // Fast-food mode takes the synchronous branch, so the caller is blocked until the menu
            // and images are loaded.
            if (consoleMode != ConsoleMode.FastFood)
            {

                try
                {
                    var menuRequirementsDto = await Task.Run(() =>
                        {
                            try
                            {
                                return new MenuRequirementsDto()
                                {
                                    WareCategories = FoodCategory.GetAllFoodCategories(),
                                    Menus = BusinessLogic.Console.Order.Menu.Menu.GetAll(),
                                    WareImages = CurrentSettings.WpfHasImageWare ? FoodCategory.GetAllWareImages() : null
                                };
                            }
                            catch (System.Exception e)
                            {

                                // The exception is logged here and rethrown, so it leaves the
                                // awaited task and reaches the outer catch, which shows the error
                                // dialog.
                                LogManager.Logger.SaveError(e, typeof (MenuRequirements)
                                    , System.Reflection.MethodBase.GetCurrentMethod());
                                throw e;
                            }
                        }
                    );

                    // Invoke with no priority argument runs at Send priority and waits for
                    // completion; exceptions thrown inside come back to the outer catch.
                    dispatcher.Invoke(
                        () =>
                        {
                            ConsoleWindowVm.Instance.Menu.allMenuWithWareCategory = menuRequirementsDto.WareCategories;
                            ConsoleWindowVm.Instance.Menu.AllMenus = menuRequirementsDto.Menus;

                            if (CurrentSettings.WpfHasImageWare == true)
                            {
                                // WareImages must be stored before the loop below because
                                // FillImage reads it.
                                MenuRequirements.WareImages = menuRequirementsDto.WareImages;

                                WareImageSources = new Dictionary<int, ImageSource>();
                                foreach (var wareCategory in ConsoleWindowVm.Instance.Menu.allMenuWithWareCategory)
                                {
                                    foreach (var ware in wareCategory.Wares)
                                    {
                                        // Dictionary.Add throws if the same ware id appears twice
                                        // across categories. That exception aborts the whole
                                        // update, so IsMenuLoadedSuccessfully stays unset.
                                        WareImageSources.Add(ware.Id, FillImage(ware.Id));
                                    }
                                }
                            }
                            ConsoleWindowVm.Instance.IsMenuLoadedSuccessfully = true;

                        }
                    );
                }
                catch (System.Exception e)
                {

                    LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                        , System.Reflection.MethodBase.GetCurrentMethod());
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", e, Tools.MessageBoxButton.OK, MessageBoxImage.Error));

                }

            }
            else
            {
                // This branch has no try block, so a failing query or a duplicate ware id is not
                // caught inside this method.
                var menuRequirementsDto = new MenuRequirementsDto()
                {
                    WareCategories = FoodCategory.GetAllFoodCategories(),
                    Menus = BusinessLogic.Console.Order.Menu.Menu.GetAll(),
                    WareImages = CurrentSettings.WpfHasImageWare ? FoodCategory.GetAllWareImages() : null
                };
                ConsoleWindowVm.Instance.Menu.allMenuWithWareCategory = menuRequirementsDto.WareCategories;
                ConsoleWindowVm.Instance.Menu.AllMenus = menuRequirementsDto.Menus;

                if (CurrentSettings.WpfHasImageWare == true)
                {
                    MenuRequirements.WareImages = menuRequirementsDto.WareImages;

                    WareImageSources = new Dictionary<int, ImageSource>();
                    foreach (var wareCategory in ConsoleWindowVm.Instance.Menu.allMenuWithWareCategory)
                    {
                        foreach (var ware in wareCategory.Wares)
                        {
                            WareImageSources.Add(ware.Id, FillImage(ware.Id));
                        }
                    }
                }
                ConsoleWindowVm.Instance.IsMenuLoadedSuccessfully = true;
            }


        }

        /// <summary>
        /// Returns null when no images are loaded or the setting is off. Otherwise the first image
        /// record for the ware decides the result. For an ImageName of 'x', the Images folder is
        /// searched for 'x.*' and the first match is converted from its path. With no record or no
        /// matching file, the packaged no-food placeholder is used. Any exception, such as a
        /// missing Images folder, is logged and null is returned.
        /// </summary>
        private static ImageSource FillImage(int WareId)
        {
            ImageSource imageSource = null;

            try
            {
                if (WareImages != null && CurrentSettings.WpfHasImageWare == true)
                {
                    MyWareImage wareImage =
                        WareImages.Where(a => a.WareId == WareId)
                            .FirstOrDefault();

                    ImageSourceConverter converter = new ImageSourceConverter();

                    // The folder search runs twice: once to test for a match and once to take the
                    // matching path.
                    if (wareImage != null)
                        if (
                            Directory.GetFiles(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Images",
                                wareImage.ImageName + ".*").FirstOrDefault() != null)
                            imageSource =
                                (ImageSource)converter.ConvertFromString((
                                    Directory.GetFiles(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Images",
                                        wareImage.ImageName + ".*").FirstOrDefault()));
                        else
                            imageSource =
                                new BitmapImage(
                                    new Uri(
                                        "pack://application:,,,/Zennenex.POS.Console.View;component/Images/no-food-image.png"));
                    else
                        imageSource =
                            new BitmapImage(
                                new Uri("pack://application:,,,/Zennenex.POS.Console.View;component/Images/no-food-image.png"));
                }
            }

            catch (System.Exception e)
            {

                LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                    , System.Reflection.MethodBase.GetCurrentMethod());
            }
            return imageSource;
        }
        /// <summary>
        /// A synchronous variant that fetches WareImages whatever the setting and leaves menu
        /// loading to Menu.LoadMenus. Each ware's image is added inside its own try, so a failure
        /// for one ware, such as a duplicate id, shows an information dialog and the loop moves on
        /// to the next ware.
        /// </summary>
        static void LoadMenuAndImages()
        {
            WareImages = FoodCategory.GetAllWareImages();
            ConsoleWindowVm.Instance.Menu.LoadMenus();
            if (CurrentSettings.WpfHasImageWare == true)
            {
                WareImageSources = new Dictionary<int, ImageSource>();
                foreach (var wareCategory in ConsoleWindowVm.Instance.Menu.allMenuWithWareCategory)
                {
                    foreach (var ware in wareCategory.Wares)
                    {
                        try
                        {
                            WareImageSources.Add(ware.Id, FillImage(ware.Id));
                        }
                        catch (System.Exception e)
                        {

                            LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                                , System.Reflection.MethodBase.GetCurrentMethod());
                            DialogBoxHelper.ShowDialog(new MessageBoxVm("توجه", new Exception(e.Message), Tools.MessageBoxButton.OK, MessageBoxImage.Information));
                        }
                    }
                }
            }
            // Set even when some images failed, since per-ware errors are handled inside the loop
            // above.
            ConsoleWindowVm.Instance.IsMenuLoadedSuccessfully = true;

        }
        /// <summary>
        /// Carries the three query results out of Task.Run; WareImages is null when the image
        /// setting is off.
        /// </summary>
        class MenuRequirementsDto
        {
            public List<WareCategory> WareCategories;
            public List<Model.LegacyInventory.EntityModels.Menu> Menus;
            public List<MyWareImage> WareImages;
        }
    }
}
