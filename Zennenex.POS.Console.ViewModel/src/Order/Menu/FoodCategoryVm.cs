/*
 * Presents one ware category of the menu as a bindable view model and pages its foods into
 * CurrentFoods, the collection the view shows. The constructor copies the category's wares, sorted
 * by ware index, into two parallel lists of food view models, and fixes the page size from the
 * current row and column settings. LoadCurrentFoods must run before paging: it resets to the first
 * page, and the next and previous commands then move through _foods one page at a time while
 * toggling the paging buttons' visibility flags. Deleting a food and toggling the setting menu act
 * on _foods, while _defaultFoods keeps one view model per ware for writing active flags back to
 * the model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.Order.Menu
{
    public class FoodCategoryVm : DependencyObject
    {
        public static readonly DependencyProperty ImageAddressProperty =
               DependencyProperty.Register("ImageAddress",
                   typeof(ImageSource),
                   typeof(FoodCategoryVm),
                   new PropertyMetadata(null));

        public static readonly DependencyProperty IsShowBtnNextFoodsPageProperty =
               DependencyProperty.Register("IsShowBtnNextFoodsPage",
                   typeof(bool),
                   typeof(FoodCategoryVm),
                   new PropertyMetadata(false));

        public static readonly DependencyProperty IsShowBtnPreviousFoodsPageProperty =
              DependencyProperty.Register("IsShowBtnPreviousFoodsPage",
                  typeof(bool),
                  typeof(FoodCategoryVm),
                  new PropertyMetadata(false));


        public static readonly DependencyProperty HasDeleteIconProperty =
            DependencyProperty.Register("HasDeleteIcon",
                typeof(bool),
                typeof(FoodCategoryVm),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsActiveProperty =
          DependencyProperty.Register("IsActive",
              typeof(bool),
              typeof(FoodCategoryVm),
              new PropertyMetadata(true));

        public static readonly DependencyProperty FoodCategoryNameProperty =
          DependencyProperty.Register("FoodCategoryName",
              typeof(string),
              typeof(FoodCategoryVm),
              new PropertyMetadata(""));

        public static readonly DependencyProperty ImagePathProperty =
           DependencyProperty.Register("ImagePath",
               typeof(string),
               typeof(FoodCategoryVm),
               new PropertyMetadata(""));

        public static readonly DependencyProperty IsSelectedProperty =
          DependencyProperty.Register("IsSelected",
              typeof(bool),
              typeof(FoodCategoryVm),
              new PropertyMetadata(false));


        /// <summary>
        /// One-based number of the page now in CurrentFoods; zero means no page has been loaded
        /// yet, which lets the first NextFoodsPage call land on page one.
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// Page count, rounded up so that a partial last page counts.
        /// </summary>
        private int numberPages;
        /// <summary>
        /// Fixed in the constructor from the row and column settings; later changes to those
        /// settings do not reach an existing instance.
        /// </summary>
        private int numberOfFoodsInPerPage;
        public WareCategory _model = null;
        /// <summary>
        /// Built from the same wares as _foods but as separate FoodVm objects, so removing entries
        /// from _foods leaves this list complete and in ware order.
        /// </summary>
        public List<FoodVm> _defaultFoods = new List<FoodVm>();
        public List<FoodVm> _foods = new List<FoodVm>();
        private ObservableCollection<FoodVm> _currentFoods = new ObservableCollection<FoodVm>();
        public FoodCategoryVm(WareCategory model)
        {
            _model = model;

            if (_model != null)
            {
                UpdateVmFromModel();
            }

            numberOfFoodsInPerPage = RowFoods * ColumnsFoods;

            NextFoodsPageCommand = new AlwaysOnCommand(NextFoodsPage);
            PreviousFoodsPageCommand = new AlwaysOnCommand(PreviousFoodsPage);
        }

        private void UpdateVmFromModel()
        {
            // Sorting by WareIndex sets the display order and also the order that UpdateFoods
            // relies on to pair _defaultFoods with the model's wares by position.
            _model.Wares = _model.Wares.ToList().OrderBy(p => p.WareIndex).ToList();
            foreach (var f in _model.Wares)
            {
                _foods.Add(new FoodVm(f));
                _defaultFoods.Add(new FoodVm(f));
            }
            FoodCategoryName = _model.Name;
            WareCategoryId = _model.Id;
        }

        public AlwaysOnCommand NextFoodsPageCommand { get; set; }
        public AlwaysOnCommand PreviousFoodsPageCommand { get; set; }

        public int WareCategoryId { get; set; }

        public ImageSource ImageAddress
        {
            get { return (ImageSource)GetValue(ImageAddressProperty); }
            set { SetValue(ImageAddressProperty, value); }
        }

        public bool IsShowBtnNextFoodsPage
        {
            get { return (bool)GetValue(IsShowBtnNextFoodsPageProperty); }
            set { SetValue(IsShowBtnNextFoodsPageProperty, value); }
        }

        public bool IsShowBtnPreviousFoodsPage
        {
            get { return (bool)GetValue(IsShowBtnPreviousFoodsPageProperty); }
            set { SetValue(IsShowBtnPreviousFoodsPageProperty, value); }
        }

        public bool HasDeleteIcon
        {
            get { return (bool)GetValue(HasDeleteIconProperty); }
            set { SetValue(HasDeleteIconProperty, value); }
        }
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
        public int RowFoods
        {
            get { return Services.CurrentSettings.WpfRowNumberWares; }
        }
        public int ColumnsFoods
        {
            get { return Services.CurrentSettings.WpfColumnNumberWares; }
        }
        public bool HasImage
        {
            get { return Services.CurrentSettings.WpfHasImageWare; }
        }
        public string FoodCategoryName
        {
            get { return (string)GetValue(FoodCategoryNameProperty); }
            set { SetValue(FoodCategoryNameProperty, value); }
        }
        public string ImagePath
        {
            get { return (string)GetValue(ImagePathProperty); }
            set { SetValue(ImagePathProperty, value); }
        }
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
        public ObservableCollection<FoodVm> CurrentFoods
        {
            get { return _currentFoods; }
        }
        #region Methods
        public void UpdateFoods()
        {
            // Writes each default food's active flag back to the ware at the same position; the
            // pairing holds because both lists were built from the wares after sorting.
            var wareModels = _model.Wares.ToList();
            for (var i = 0; i < _defaultFoods.Count; i++)
            {
                wareModels[i].IsActive = _defaultFoods[i].IsActive;
            }
        }

        public void HideSettingMenu()
        {
            // The lambda sets the flag on each existing FoodVm and returns it, so the list keeps
            // the same items in the same order.
            _foods = _foods.Select(c =>
            {
                c.HasDeleteIcon = false;
                return c;
            }).ToList();
        }
        public void ShowSettingMenu()
        {
            _foods = _foods.Select(c =>
            {
                c.HasDeleteIcon = true;
                return c;
            }).ToList();
        }

        public void DeleteFood(FoodVm food)
        {
            // Reloading afterwards recomputes the page count and returns the view to the first
            // page.
            _foods.Remove(food);
            LoadCurrentFoods();
        }

        public void LoadCurrentFoods()
        {
            _currentFoods.Clear();
            if (_foods != null && _foods.Count > 0)
            {
                pageIndex = 0;
                // With 9 foods per page, 10 foods give 10 / 9 = 1 with remainder 1, so two pages;
                // 18 foods give exactly two.
                numberPages = _foods.Count / numberOfFoodsInPerPage;
                if (_foods.Count % numberOfFoodsInPerPage != 0)
                    numberPages++;

                // When every food fits on one page, all of them are shown and both paging buttons
                // are hidden.
                if (_foods.Count <= numberOfFoodsInPerPage)
                {
                    for (int j = 0; j < _foods.Count; j++)
                    {
                        _currentFoods.Add(_foods[j]);
                    }
                    IsShowBtnNextFoodsPage = false;
                    IsShowBtnPreviousFoodsPage = false;
                    return;
                }
                // pageIndex is still zero here, so NextFoodsPage shows page one (indices 0 to 8
                // with 9 per page); the flags set afterwards keep the next button visible and hide
                // the previous one.
                NextFoodsPage();
                IsShowBtnNextFoodsPage = true;
                IsShowBtnPreviousFoodsPage = false;
            }
        }

        void PreviousFoodsPage()
        {
            // Page one is the lowest page, so nothing happens there.
            if (pageIndex > 1)
            {
                IsShowBtnNextFoodsPage = true;
                pageIndex--;
                _currentFoods.Clear();

                // Copies the whole earlier page: going from page 2 back to page 1 with 9 per page
                // copies indices 0 to 8. Every page before the last is full, so no bounds check is
                // needed here.
                for (int j = (pageIndex - 1) * numberOfFoodsInPerPage; j <= (pageIndex * numberOfFoodsInPerPage) - 1; j++)
                {
                    _currentFoods.Add(_foods[j]);
                }
                if (pageIndex == 1)
                {
                    IsShowBtnPreviousFoodsPage = false;
                }
            }

        }

        void NextFoodsPage()
        {
            if (pageIndex < numberPages)
            {
                IsShowBtnPreviousFoodsPage = true;
                pageIndex++;
                _currentFoods.Clear();
                // Covers the slots of the new page and skips positions past the end of _foods:
                // with 10 foods and 9 per page, page 2 tries indices 9 to 17 and adds only index
                // 9.
                for (int j = (pageIndex) * numberOfFoodsInPerPage, i = (pageIndex - 1) * numberOfFoodsInPerPage; i < j; i++)
                {
                    if (i < _foods.Count)
                        _currentFoods.Add(_foods[i]);
                }
                // Reaching the last page hides the next button; the previous button was already
                // shown on entry.
                if (pageIndex == numberPages)
                {
                    IsShowBtnNextFoodsPage = false;
                }
            }
        }

        #endregion
    }
}
