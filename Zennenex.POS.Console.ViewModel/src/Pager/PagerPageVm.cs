/*
 * Lets the user choose a pager from a paged grid in a dialog. On construction every pager from the
 * saloon business logic is wrapped into Pagers, and the visible slice is copied into
 * CurrentPagers. A page holds RowNumbers times ColumnNumbers items, which is 30 with the defaults
 * of 5 and 6. The next and previous commands move a page index and show or hide their buttons.
 * Choosing a pager runs OkCommand, and closing goes through the CloseRequested event of
 * IDialogCloseRequested.
 */
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using PagerModel = Zennenex.POS.Model.Saloon.EntityModels.Pager;
using SaloonLogic = Zennenex.POS.BusinessLogic.Console.Saloon.Saloon;

namespace Zennenex.POS.Console.ViewModel.Pager
{
    public class PagerPageVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Passes the dialog result on to whoever subscribed to CloseRequested; with no subscribers
        /// nothing happens.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        /// <summary>
        /// Full list of every loaded pager; CurrentPagers only ever holds references taken from it.
        /// </summary>
        private ObservableCollection<PagerVm> _pagers = new ObservableCollection<PagerVm>();

        /// <summary>
        /// Slice of Pagers shown on the current page; it is cleared and refilled in place, so
        /// bindings keep the same collection instance.
        /// </summary>
        private ObservableCollection<PagerVm> _currentPagers = new ObservableCollection<PagerVm>();

        /// <summary>
        /// One-based once paging starts; 0 means no page has been entered yet, which stays true
        /// when all pagers fit on one page.
        /// </summary>
        private int pageIndex = 0;
        private int numberPages;

        public PagerPageVm()
        {
            CloseCommand = DialogActionCommand.CreateCancelCommand(this);
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            PreviousPagersPageCommand = new AlwaysOnCommand(PreviousPagersPage);
            NextPagersPageCommand = new AlwaysOnCommand(NextPagersPage);
            SelectPagerCommand = new AlwaysOnCommand(SelectPager);
            // Loading happens inside the constructor, so creating this view model already queries
            // the business logic.
            LoadCurrentPagers();
        }


        public AlwaysOnCommand NextPagersPageCommand { get; set; }
        public AlwaysOnCommand SelectPagerCommand { get; set; }
        public AlwaysOnCommand PreviousPagersPageCommand { get; set; }
        public DialogActionCommand CloseCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }

        public PagerVm SelectedPager
        {
            get => (PagerVm)GetValue(SelectedPagerProperty);
            set => SetValue(SelectedPagerProperty, value);
        }

        public int RowNumbers
        {
            get => (int)GetValue(RowNumbersProperty);
            set => SetValue(RowNumbersProperty, value);
        }

        public int ColumnNumbers
        {
            get => (int)GetValue(ColumnNumbersProperty);
            set => SetValue(ColumnNumbersProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public bool IsShowBtnNextPagersPage
        {
            get => (bool)GetValue(IsShowBtnNextPagersPageProperty);
            set => SetValue(IsShowBtnNextPagersPageProperty, value);
        }

        public bool IsShowBtnPreviousPagersPage
        {
            get => (bool)GetValue(IsShowBtnPreviousPagersPageProperty);
            set => SetValue(IsShowBtnPreviousPagersPageProperty, value);
        }

        public ObservableCollection<PagerVm> Pagers
        {
            get => _pagers;
        }

        public ObservableCollection<PagerVm> CurrentPagers
        {
            get => _currentPagers;
        }

        public static readonly DependencyProperty SelectedPagerProperty = DependencyProperty.Register("SelectedPager", typeof(PagerVm), typeof(PagerPageVm));
        public static readonly DependencyProperty RowNumbersProperty = DependencyProperty.Register("RowNumbers", typeof(int), typeof(PagerPageVm), new PropertyMetadata(5));
        public static readonly DependencyProperty ColumnNumbersProperty = DependencyProperty.Register("ColumnNumbers", typeof(int), typeof(PagerPageVm), new PropertyMetadata(6));
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(PagerPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsShowBtnNextPagersPageProperty = DependencyProperty.Register("IsShowBtnNextPagersPage", typeof(bool), typeof(PagerPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsShowBtnPreviousPagersPageProperty = DependencyProperty.Register("IsShowBtnPreviousPagersPage", typeof(bool), typeof(PagerPageVm), new PropertyMetadata(false));

        /// <summary>
        /// Builds a new PagerVm on every call rather than reusing one from Pagers, and returns null
        /// when no pager has that id.
        /// </summary>
        public PagerVm GetPagerById(int id)
        {
            PagerModel pager = SaloonLogic.GetPagerById(id);
            if (pager != null)
            {
                return new PagerVm(pager);
            }
            return null;
        }

        private void SelectPager()
        {
            OkCommand.Execute();
        }

        /// <summary>
        /// RowNumbers and ColumnNumbers must both be positive here, because their product is used
        /// as a divisor.
        /// </summary>
        public void LoadCurrentPagers()
        {
            foreach (PagerModel pager in SaloonLogic.GetAllPager())
            {
                _pagers.Add(new PagerVm(pager));
            }

            _currentPagers.Clear();

            if (_pagers != null && _pagers.Count != 0)
            {
                pageIndex = 0;
                int pageSize = RowNumbers * ColumnNumbers;
                // Ceiling division: 31 pagers with a page size of 30 give 1 plus 1 for the
                // remainder, so 2 pages; 60 pagers give exactly 2.
                numberPages = _pagers.Count / pageSize;
                if (_pagers.Count % pageSize != 0)
                {
                    numberPages++;
                }

                if (_pagers.Count <= pageSize)
                {
                    for (int i = 0; i < _pagers.Count; i++)
                    {
                        _currentPagers.Add(_pagers[i]);
                    }

                    IsShowBtnNextPagersPage = false;
                    IsShowBtnPreviousPagersPage = false;
                }
                else
                {
                    // NextPagersPage moves the index from 0 to 1, fills the first slice and sets
                    // the previous-button flag. That is why the flag is reset to false right after
                    // this call.
                    NextPagersPage();
                    IsShowBtnNextPagersPage = true;
                    IsShowBtnPreviousPagersPage = false;
                }
            }
        }

        private void NextPagersPage()
        {
            // Stops at the last page so the index never runs past numberPages.
            if (this.pageIndex >= numberPages) return;
            IsShowBtnPreviousPagersPage = true;
            this.pageIndex++;
            _currentPagers.Clear();
            int pageSize = RowNumbers * ColumnNumbers;
            // For page 2 with 30 per page, indices 30 to 59 are scanned. The bounds check below
            // trims a short last page, so 31 pagers show only index 30.
            int to = pageIndex * pageSize;
            int from = (pageIndex - 1) * pageSize;
            for (int i = from; i < to; i++)
            {
                if (i < _pagers.Count)
                {
                    _currentPagers.Add(_pagers[i]);
                }
            }

            // On the last page there is nothing further, so the next button is hidden.
            if (pageIndex == numberPages)
            {
                IsShowBtnNextPagersPage = false;
            }
        }

        private void PreviousPagersPage()
        {
            // Page 1 is the lowest page; moving back from it does nothing.
            if (this.pageIndex <= 1) return;
            IsShowBtnNextPagersPage = true;
            this.pageIndex--;
            _currentPagers.Clear();
            int pageSize = RowNumbers * ColumnNumbers;
            int from = (pageIndex - 1) * pageSize;
            // Inclusive bounds, so going back to page 1 copies indices 0 to 29. No count check is
            // needed, because every page before the last is full as long as the row and column
            // counts are unchanged since loading.
            int to = pageIndex * pageSize - 1;
            for (int i = from; i <= to; i++)
            {
                _currentPagers.Add(_pagers[i]);
            }

            if (pageIndex == 1)
            {
                IsShowBtnPreviousPagersPage = false;
            }
        }

        private void Close()
        {
            IsVisible = false;
        }
    }
}
