/*
 * Builds the category and food view models that the order console shows for one menu, and splits
 * them into pages for a bindable grid. LoadMenus fetches every category with its wares. ReloadMenu
 * then picks MenuID from settings and the current order, keeps only the wares offered on that
 * menu, and rebuilds two parallel lists: _foodCategories, which the user edits, and
 * _defaultFoodCategories, which keeps the active flags used to restore and save.
 * LoadCurrentFoodCategories cuts _foodCategories into pages held in CurrentFoodCategories and
 * applies first or second prices. Ware status messages update the ware models and the matching
 * foods on the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.BusinessLogic.Console.Order.Menu;
using TableDependency.SqlClient.Base.Enums;
using Zennenex.POS.BusinessLogic.Console.Order.Menu.BusinessClass;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.Security.Business;
using Zennenex.POS.ViewModel;
using Zennenex.POS.BusinessLogic.RabbitMQListener;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.Enums;
using Menu = Zennenex.POS.Model.LegacyInventory.EntityModels.Menu;
using Services = Zennenex.POS.SettingController.Business.Services;
namespace Zennenex.POS.Console.ViewModel.Order.Menu
{
    /// <summary>
    /// Deriving from DependencyObject provides the bindable properties and the Dispatcher that
    /// status handlers use to reach the UI thread.
    /// </summary>
    public class MenuVm : DependencyObject
    {
        /// <summary>
        /// Holds the full category and ware data from the last LoadMenus. ReloadMenu reads it, and
        /// the status handlers keep its ware statuses current.
        /// </summary>
        public List<WareCategory> allMenuWithWareCategory = new List<WareCategory>();
        /// <summary>
        /// Holds copies of the categories, narrowed by ReloadMenu to the wares on MenuID, with
        /// empty categories dropped. Its order matches _defaultFoodCategories, and
        /// UpdateFoodCategories relies on that order by index.
        /// </summary>
        public List<WareCategory> currentMenuWithWareCategory = new List<WareCategory>();
        public List<Zennenex.POS.Model.LegacyInventory.EntityModels.Menu> AllMenus = new List<Zennenex.POS.Model.LegacyInventory.EntityModels.Menu>();
        /// <summary>
        /// Paging state. pageIndex is 0 right after LoadCurrentFoodCategories resets it and counts
        /// pages from 1 once a page is shown.
        /// </summary>
        private int pageIndex;

        private int numberPages;

        private int numberOfItemsInPerPage;
        /// <summary>
        /// Returns null when _foodCategories is empty.
        /// </summary>
        public FoodCategoryVm FirstFoodCategory => _foodCategories.FirstOrDefault();
        /// <summary>
        /// Scans the foods of the visible categories in order and returns the first whose model Id
        /// matches, or null. Foods in categories removed by DeleteFoodCategory are not found.
        /// </summary>
        public FoodVm GetFoodById(int id)
        {
            foreach (FoodCategoryVm category in _foodCategories)
            {
                foreach (FoodVm food in category._foods)
                {
                    if (food.Model.Id == id)
                    {
                        return food;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same scan as GetFoodById, with an exact, case-sensitive string comparison on
        /// the barcode.
        /// </summary>
        public FoodVm GetFoodByBarcode(string barcode)
        {
            foreach (FoodCategoryVm category in _foodCategories)
            {
                foreach (FoodVm food in category._foods)
                {
                    if (food.Model.Barcode == barcode)
                    {
                        return food;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The menu whose wares ReloadMenu keeps. It starts at 1 and keeps its previous value when
        /// no branch in ReloadMenu applies.
        /// </summary>
        public int MenuID { get; set; } = 1;
        public List<FoodCategoryVm> _foodCategories = new List<FoodCategoryVm>();
        public List<FoodCategoryVm> _defaultFoodCategories = new List<FoodCategoryVm>();
        /// <summary>
        /// Subscribing here makes the receiver's event hold a reference to this instance until
        /// Unsubscribe runs.
        /// </summary>
        public MenuVm()
        {
            NextFoodCategoriesPageCommand = new AlwaysOnCommand(NextFoodCategoriesPage);
            PreviousFoodCategoriesPageCommand = new AlwaysOnCommand(PreviousFoodCategoriesPage);
            ConsoleMessageReceiver.Instance.ChangeWareStatusEventHandler += Instance_ChangeWareStatusEventHandler;
        }
        public void Unsubscribe()
        {
            ConsoleMessageReceiver.Instance.ChangeWareStatusEventHandler -= Instance_ChangeWareStatusEventHandler;
        }
        /// <summary>
        /// Replaces the loaded data. ReloadMenu works only from allMenuWithWareCategory, so call
        /// this first when the data must be refreshed.
        /// </summary>
        public void LoadMenus()
        {
            allMenuWithWareCategory = FoodCategory.GetAllFoodCategories();
            AllMenus = BusinessLogic.Console.Order.Menu.Menu.GetAll();
        }
        /// <summary>
        /// Chooses MenuID by priority and then rebuilds the categories. With UseSpecificMenu set,
        /// the default menu wins. Otherwise the order is: the member's own menu id when it is above
        /// 0 and not discarded; the member default menu when any member is attached; Service1 for
        /// packing service; Service0 for take-away or delivery; Service2 for all-board mode.
        /// </summary>
        public void ReloadMenu()
        {
            if (Services.CurrentSettings.UseSpecificMenu)
            {
                MenuID = Services.CurrentSettings.DefaultMenuId;
            }
            else
            {
                if (!Services.CurrentSettings.DiscardMemberSpecificMenu && ConsoleWindowVm.Instance.OrderPage.CurrentOrder != null && ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Member != null && ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Member.Model.DefaultMenuId > 0)
                {
                    MenuID = (ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Member.Model.DefaultMenuId).GetValueOrDefault();
                }
                else if (Services.CurrentSettings.SetMemberDefaultMenu && ConsoleWindowVm.Instance.OrderPage.CurrentOrder != null && ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Member != null)
                {
                    MenuID = Services.CurrentSettings.MemberDefaultMenuId;
                }
                else if (ConsoleWindowVm.Instance.OrderPage != null && ConsoleWindowVm.Instance.OrderPage.CurrentOrder != null && ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderDetails.PackingService == true)
                {
                    MenuID = Services.CurrentSettings.Service1MenuId;
                }
                else if (ConsoleWindowVm.Instance.OrderPage != null && (ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.TakeAway || ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.Deliver))
                {
                    MenuID = Services.CurrentSettings.Service0MenuId;
                }
                else if (ConsoleWindowVm.Instance.OrderPage != null && ConsoleWindowVm.Instance.ConsoleMode == ConsoleMode.AllBoard)
                {
                    MenuID = Services.CurrentSettings.Service2MenuId;
                }
            }
            currentMenuWithWareCategory.Clear();
            // Each category is cloned so that replacing Wares below acts on the copy, and
            // allMenuWithWareCategory keeps every ware for later reloads.
            foreach (WareCategory b in allMenuWithWareCategory)
            {
                currentMenuWithWareCategory.Add(b.Clone() as WareCategory);
            }
            foreach (WareCategory category in currentMenuWithWareCategory)
            {
                // Example with MenuID 3: a ware whose containers list menus 1 and 3 stays, and one
                // listing only menu 1 is removed. A category left with no wares is dropped on the
                // next line.
                category.Wares = category.Wares.Where(w => w.MenuContainers.Any(mc => mc.MenuId == MenuID)).ToList();
            }
            currentMenuWithWareCategory = currentMenuWithWareCategory.Where(c => c.Wares.Count != 0).ToList();
            _foodCategories.Clear();
            _defaultFoodCategories.Clear();
            // Both lists are built from the same category in the same order. Index i of
            // _defaultFoodCategories therefore names the same category as index i of
            // currentMenuWithWareCategory.
            foreach (WareCategory category in currentMenuWithWareCategory)
            {
                _foodCategories.Add(new FoodCategoryVm(category));
                _defaultFoodCategories.Add(new FoodCategoryVm(category));
            }
            // Resets paging to the first page and reapplies prices before the order page selects
            // its first category.
            LoadCurrentFoodCategories();
            if (ConsoleWindowVm.Instance.OrderPage != null)
            {
                ConsoleWindowVm.Instance.OrderPage.SetFirstCategory();
            }
        }
        /// <summary>
        /// Sets each visible food's price from its menu container for MenuID: Price2 when
        /// useSecondPrice is true, where a missing Price2 gives 0, and Price otherwise. Example: a
        /// container with Price 50000 and no Price2 yields 0 under second price.
        /// </summary>
        public void ChangeFoodPrice(bool useSecondPrice)
        {
            var price = 0;
            foreach (var foodCategory in _foodCategories)
            {
                foreach (var food in foodCategory._foods)
                {
                    price = food.Price;
                    if (useSecondPrice)
                    {
                        price = food.Model.MenuContainers.Where(mc => mc.MenuId == MenuID).FirstOrDefault().Price2.GetValueOrDefault();
                    }
                    else
                    {
                        price = food.Model.MenuContainers.Where(mc => mc.MenuId == MenuID).FirstOrDefault().Price;
                    }
                    food.Price = price;
                }
            }
        }
        public AlwaysOnCommand NextFoodCategoriesPageCommand { get; set; }
        public AlwaysOnCommand PreviousFoodCategoriesPageCommand { get; set; }
        public bool IsShowBtnPreviousFoodsPage
        {
            get => (bool)GetValue(IsShowBtnPreviousFoodsPageProperty);
            set => SetValue(IsShowBtnPreviousFoodsPageProperty, value);
        }
        public bool IsShowBtnNextFoodsPage
        {
            get => (bool)GetValue(IsShowBtnNextFoodsPageProperty);
            set=> SetValue(IsShowBtnNextFoodsPageProperty, value);

        }
        public int NumberOfRowFoodCategoriesInPerPage
        {
            get => (int)GetValue(NumberOfRowFoodCategoriesInPerPageProperty);
            set =>SetValue(NumberOfRowFoodCategoriesInPerPageProperty, value);
        }
        public int NumberOfColumnFoodCategoriesInPerPage
        {
            get => (int)GetValue(NumberOfColumnFoodCategoriesInPerPageProperty);
            set =>SetValue(NumberOfColumnFoodCategoriesInPerPageProperty, value);

        }
        public string MenuName
        {
            get => (string)GetValue(MenuNameProperty);

            set =>SetValue(MenuNameProperty, value);
        }
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set =>SetValue(IsSelectedProperty, value);
        }
        /// <summary>
        /// Holds the page currently shown. Its contents are replaced rather than the collection
        /// itself, so bindings to CurrentFoodCategories stay attached.
        /// </summary>
        private readonly ObservableCollection<FoodCategoryVm> _currentFoodCategories = new ObservableCollection<FoodCategoryVm>();
        public ObservableCollection<FoodCategoryVm> CurrentFoodCategories => _currentFoodCategories;

        /// <summary>
        /// Undoes DeleteFood and DeleteFoodCategory. Every default category and its default foods
        /// become active again, and _foodCategories is rebuilt as new view models from the default
        /// categories' models. Paging then restarts at page one.
        /// </summary>
        public void BackToDefaultSetting()
        {
            _defaultFoodCategories.Where(u => u.IsActive == false).ToList().ForEach(u =>
            {
                u.IsActive = true;
            });
            _foodCategories.Clear();
            for (int i = 0; i < _defaultFoodCategories.Count; i++)
            {
                _defaultFoodCategories[i]._defaultFoods.Where(u => u.IsActive == false).ToList().ForEach(u =>
                {
                    u.IsActive = true;
                });
                _foodCategories.Add(new FoodCategoryVm(_defaultFoodCategories[i]._model));
            }
            LoadCurrentFoodCategories();
        }
        /// <summary>
        /// Saves the edits. It copies each default category's active flag onto the ware category at
        /// the same index, lets active categories save their foods, and writes statuses through
        /// UpdateWareAndCategoryIndexStatus. It then reloads and rebuilds from fresh data, which
        /// replaces every view model.
        /// </summary>
        public void UpdateFoodCategories()
        {
            for (int i = 0; i < _defaultFoodCategories.Count; i++)
            {
                currentMenuWithWareCategory[i].IsActive = _defaultFoodCategories[i].IsActive;
                if (_defaultFoodCategories[i].IsActive)
                {
                    _defaultFoodCategories[i].UpdateFoods();
                }
            }
            FoodCategory.UpdateWareAndCategoryIndexStatus(currentMenuWithWareCategory);
            LoadMenus();
            ReloadMenu();
        }

        /// <summary>
        /// Marks the food inactive in the default category with the same name, so
        /// UpdateFoodCategories can save the change. Matching is by name, so every food of that
        /// name there is marked. The food is then removed from the visible category.
        /// </summary>
        public void DeleteFood(FoodCategoryVm foodCategory, FoodVm food)
        {
            _defaultFoodCategories.Where(a => a.FoodCategoryName == foodCategory.FoodCategoryName)
                .FirstOrDefault()._defaultFoods.Where(u => u.FoodName == food.FoodName).ToList().ForEach(u =>
                {
                    u.IsActive = false;
                });
            foodCategory.DeleteFood(food);
        }

        /// <summary>
        /// Marks the default category with the same name inactive, removes this view model from the
        /// visible list, and restarts paging, which returns to the first page.
        /// </summary>
        public void DeleteFoodCategory(FoodCategoryVm foodCategory)
        {
            _defaultFoodCategories.Where(u => u.FoodCategoryName == foodCategory.FoodCategoryName).ToList().ForEach(u =>
            {
                u.IsActive = false;
            });
            _foodCategories.Remove(foodCategory);
            LoadCurrentFoodCategories();
        }

        /// <summary>
        /// Changes only the visible categories; categories already deleted keep their flags.
        /// </summary>
        public void HideSettingMenu()
        {
            for (int i = 0; i < _foodCategories.Count; i++)
            {
                _foodCategories[i].HasDeleteIcon = false;
                _foodCategories[i].HideSettingMenu();
            }
        }
        public void ShowSettingMenu()
        {
            for (int i = 0; i < _foodCategories.Count; i++)
            {
                _foodCategories[i].HasDeleteIcon = true;
                _foodCategories[i].ShowSettingMenu();
            }
        }
        /// <summary>
        /// Rebuilds the page layout. If there are fewer categories than the
        /// WpfNumberOfWareCategories setting, they all fit on one row with that many columns;
        /// otherwise a page is that setting wide and two rows tall. Example: with setting 5 and 12
        /// categories, a page holds 10, 12/10 rounds up to 2 pages, page 1 shows 10 and page 2
        /// shows 2 on one row.
        /// </summary>
        public void LoadCurrentFoodCategories()
        {
            _currentFoodCategories.Clear();
            if (_foodCategories != null && _foodCategories.Count != 0)
            {
                pageIndex = 0;
                if (_foodCategories.Count < Services.CurrentSettings.WpfNumberOfWareCategories)
                {
                    NumberOfColumnFoodCategoriesInPerPage = _foodCategories.Count;
                    NumberOfRowFoodCategoriesInPerPage = 1;
                }
                else
                {
                    NumberOfColumnFoodCategoriesInPerPage = Services.CurrentSettings.WpfNumberOfWareCategories;
                    NumberOfRowFoodCategoriesInPerPage = 2;
                }
                numberOfItemsInPerPage = NumberOfColumnFoodCategoriesInPerPage * NumberOfRowFoodCategoriesInPerPage;
                numberPages = (_foodCategories.Count) / numberOfItemsInPerPage;
                if ((_foodCategories.Count) % numberOfItemsInPerPage != 0)
                {
                    numberPages++;
                }
                // When everything fits on one page, both paging buttons are hidden. Otherwise the
                // first page is shown by NextFoodCategoriesPage, starting from pageIndex 0.
                if (_foodCategories.Count <= numberOfItemsInPerPage)
                {
                    for (int i = 0; i < _foodCategories.Count; i++)
                    {
                        _currentFoodCategories.Add(_foodCategories[i]);
                    }
                    IsShowBtnNextFoodsPage = false;
                    IsShowBtnPreviousFoodsPage = false;
                }
                else
                {
                    NextFoodCategoriesPage();
                    IsShowBtnNextFoodsPage = true;
                    IsShowBtnPreviousFoodsPage = false;
                }
            }
            // Prices follow the state of the UseSecondPrice console action even when there are no
            // categories. First requires that action to exist in the editor.
            var isSelected = false;
            var secondPriceAction = ConsoleWindowVm.Instance.OrderPage.ActionEditor.Actions.Where(action => action.ActionKind == ConsoleActionKind.UseSecondPrice).First();
            if (secondPriceAction.IsEnable && secondPriceAction.IsShow && secondPriceAction.IsSelected)
            {
                isSelected = true;
            }
            ChangeFoodPrice(isSelected);
        }
        /// <summary>
        /// Moves to page pageIndex+1 and fills it with indexes (pageIndex-1)*n through
        /// pageIndex*n-1, skipping any past the end because the last page can be partial. Example:
        /// with n = 10 and 12 categories, moving to page 2 adds indexes 10 and 11.
        /// </summary>
        private void NextFoodCategoriesPage()
        {
            if (pageIndex < numberPages)
            {
                pageIndex++;
                _currentFoodCategories.Clear();
                IsShowBtnPreviousFoodsPage = true;
                for (int i = ((pageIndex - 1) * numberOfItemsInPerPage); i < (pageIndex * numberOfItemsInPerPage); i++)
                {
                    if (i < _foodCategories.Count)
                    {
                        _currentFoodCategories.Add(_foodCategories[i]);
                    }
                }
                // A page no wider than one row collapses to a single row so the grid has no empty
                // second row.
                if (_currentFoodCategories.Count <= NumberOfColumnFoodCategoriesInPerPage)
                {
                    NumberOfRowFoodCategoriesInPerPage = 1;
                }
                else
                {
                    NumberOfRowFoodCategoriesInPerPage = 2;
                }
                if (pageIndex == numberPages)
                {
                    IsShowBtnNextFoodsPage = false;
                }
                if (ConsoleWindowVm.Instance.OrderPage != null)
                {
                    // Selection moves to the first category of the new page, which is never empty
                    // because pageIndex is at most numberPages.
                    ConsoleWindowVm.Instance.OrderPage.SelectedFoodCategory = _currentFoodCategories[0];
                }
            }
        }
        /// <summary>
        /// Moves back one page. The loop needs no bounds check because every page before the last
        /// is full.
        /// </summary>
        private void PreviousFoodCategoriesPage()
        {
            if (pageIndex > 1)
            {
                pageIndex--;
                IsShowBtnNextFoodsPage = true;
                _currentFoodCategories.Clear();
                for (int i = ((pageIndex - 1) * numberOfItemsInPerPage); i <= ((pageIndex * numberOfItemsInPerPage) - 1); i++)
                {
                    _currentFoodCategories.Add(_foodCategories[i]);
                }
                if (_currentFoodCategories.Count <= NumberOfColumnFoodCategoriesInPerPage)
                {
                    NumberOfRowFoodCategoriesInPerPage = 1;
                }
                else
                {
                    NumberOfRowFoodCategoriesInPerPage = 2;
                }
                if (ConsoleWindowVm.Instance.OrderPage != null)
                {
                    ConsoleWindowVm.Instance.OrderPage.SelectedFoodCategory = _currentFoodCategories[0];
                }
                if (pageIndex == 1)
                {
                    IsShowBtnPreviousFoodsPage = false;
                }
            }
        }
        /// <summary>
        /// Forwards to Food's static disposer and touches no state of this instance.
        /// </summary>
        public static void DisposeTblDependencyFoodStatus()
        {
            Food.DisposeTblDependencyFoodStatus();
        }
        /// <summary>
        /// Applies a food status change from a table-change event; only Update changes do anything.
        /// The ware with the event's food id in allMenuWithWareCategory takes the new status byte.
        /// The first visible food for that ware is enabled when the byte is nonzero, and its charge
        /// button is enabled only while the food is disabled. The same ware in
        /// currentMenuWithWareCategory is updated as well.
        /// </summary>
        private void Food_ChangeFoodStatus(object sender, EventArgs e)
        {
            // Invoke is synchronous, so the raising thread waits while the change runs on the UI
            // thread at Background priority. Exceptions are logged, shown in a dialog, and then
            // rethrown to that thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    FoodEventArg foodArgument = (FoodEventArg)(object)e;
                    switch (foodArgument.ChangeType)
                    {
                        case ChangeType.Insert:
                            break;

                        case ChangeType.Delete:
                            break;

                        case ChangeType.Update:
                            foreach (var category in allMenuWithWareCategory)
                            {
                                var ware = category.Wares.FirstOrDefault(f => f.Id == foodArgument.Food.Id);
                                if (ware != null && foodArgument.Food != null)
                                {
                                    ware.WareStatus = foodArgument.Food.WareStatus;
                                    foreach (var foodCategory in _foodCategories)
                                    {
                                        var food = foodCategory._foods.FirstOrDefault(f => f.WareId == ware.Id);
                                        if (food != null)
                                        {
                                            food.IsEnable = Convert.ToBoolean(foodArgument.Food.WareStatus);
                                            food.IsEnabledChargeBtn = !food.IsEnable;
                                            food.IsEnabledFinishBtn = food.IsEnable;
                                            break;
                                        }
                                    }
                                    WareCategory cat = currentMenuWithWareCategory.FirstOrDefault(f => f.Id == category.Id);
                                    Ware w = null;
                                    if (cat != null)
                                    {
                                        w = cat.Wares.FirstOrDefault(f => f.Id == ware.Id);
                                    }

                                    if (w != null)
                                    {
                                        w.WareStatus = foodArgument.Food.WareStatus;
                                    }
                                    break;
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
                catch (Exception exc)
                {
                    Utility.LogManager.Logger.SaveError(exc, GetType(), MethodBase.GetCurrentMethod());
                    ConsoleWindow.DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", exc, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                    throw exc;
                }
            }), DispatcherPriority.Background);
        }
        /// <summary>
        /// Performs the same update as Food_ChangeFoodStatus for messages from
        /// ConsoleMessageReceiver, storing the boolean status as byte 1 or 0. Only the first
        /// category holding the ware and the first food for it are updated.
        /// </summary>
        private void Instance_ChangeWareStatusEventHandler(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    var argument = (WareDtoArg)(object)e;
                    var wareArg = argument.WareDto;
                    foreach (var category in allMenuWithWareCategory)
                    {
                        var ware = category.Wares.FirstOrDefault(f => f.Id == wareArg.WareId);
                        if (ware != null)
                        {
                            var wareStatus = (byte)0;
                            if (wareArg.WareStatus)
                            {
                                wareStatus = (byte)1;
                            }
                            ware.WareStatus = wareStatus;
                            foreach (var foodCategory in _foodCategories)
                            {
                                var food = foodCategory._foods.FirstOrDefault(f => f.WareId == ware.Id);
                                if (food != null)
                                {
                                    food.IsEnable = wareArg.WareStatus;
                                    food.IsEnabledChargeBtn = !food.IsEnable;
                                    food.IsEnabledFinishBtn = food.IsEnable;
                                    break;
                                }
                            }
                            WareCategory cat = currentMenuWithWareCategory.FirstOrDefault(f => f.Id == category.Id);
                            Ware w = null;
                            if (cat != null)
                            {
                                w = cat.Wares.FirstOrDefault(f => f.Id == ware.Id);
                            }
                            if (w != null)
                            {
                                w.WareStatus = wareStatus;
                            }
                            break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Utility.LogManager.Logger.SaveError(exc, GetType(), MethodBase.GetCurrentMethod());
                    ConsoleWindow.DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", exc, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                    throw exc;
                }
            }), DispatcherPriority.Background);
        }
        /// <summary>
        /// Defaults: both paging buttons hidden, two rows, zero columns and an empty menu name,
        /// until LoadCurrentFoodCategories or callers set them.
        /// </summary>
        public static readonly DependencyProperty IsShowBtnPreviousFoodsPageProperty =
            DependencyProperty.Register("IsShowBtnPreviousFoodsPage", typeof(bool), typeof(MenuVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsShowBtnNextFoodsPageProperty =
            DependencyProperty.Register("IsShowBtnNextFoodsPage", typeof(bool), typeof(MenuVm), new PropertyMetadata(false));
        public static readonly DependencyProperty NumberOfRowFoodCategoriesInPerPageProperty =
            DependencyProperty.Register("NumberOfRowFoodCategoriesInPerPage", typeof(int), typeof(MenuVm), new PropertyMetadata(2));
        public static readonly DependencyProperty NumberOfColumnFoodCategoriesInPerPageProperty =
            DependencyProperty.Register("NumberOfColumnFoodCategoriesInPerPage", typeof(int), typeof(MenuVm), new PropertyMetadata(default(int)));
        public static readonly DependencyProperty MenuNameProperty =
            DependencyProperty.Register("MenuName", typeof(string), typeof(MenuVm), new PropertyMetadata(""));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(MenuVm), new PropertyMetadata(false));
    }
}
