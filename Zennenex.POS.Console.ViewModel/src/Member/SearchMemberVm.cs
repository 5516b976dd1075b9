/*
 * Searches members as the user types and reports the chosen member to listeners. Each change to
 * FilterText restarts a one-second timer. When the timer fires, the result list is refilled from
 * the business-layer search, using the search flags read from current settings in the constructor.
 * Clearing the text empties the results straight away. IsVisiblePendingInvoice is set to true each
 * time the list is cleared, and set to false once a search returns rows or a member is selected.
 */
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.Member.CallerId;
using Zennenex.POS.SettingController.Business;
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using Zennenex.POS.ViewModel;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class SearchMemberVm : DependencyObject
    {
        /// <summary>
        /// Flags copied once from current settings at construction, so later changes to the
        /// settings are not seen by this instance.
        /// </summary>
        private bool SearchMemberByCard;
        private bool SearchMemberById;
        private bool SearchMemberByName;
        private bool SearchMemberByTell;
        private bool SearchMemberByMobile;
        private bool SearchMemberByNationalCode;
        private bool SearchMemberByNameWithPartial;
        /// <summary>
        /// ReloadMembers calls ClearResultList before searching, which resets this to 0, so every
        /// search requests the first page of _pageSize rows.
        /// </summary>
        public int _pageIndex { get; set; }
        private int _pageSize = 20;

        /// <summary>
        /// Restarted on each keystroke, so a search runs only after 1000 ms pass without further
        /// changes.
        /// </summary>
        private System.Windows.Forms.Timer _timerSearch;

        public static readonly DependencyProperty IsVisiblePendingInvoiceProperty = DependencyProperty.Register(
            "IsVisiblePendingInvoice", typeof(bool), typeof(SearchMemberVm), new PropertyMetadata(true));

        public static readonly DependencyProperty IsClearButtonEnabledProperty = DependencyProperty.Register(
            "IsClearButtonEnabled", typeof(bool), typeof(SearchMemberVm), new PropertyMetadata(false));

        public static readonly DependencyProperty CallerIdProperty = DependencyProperty.Register(
            "CallerId", typeof(CallerIdVm), typeof(SearchMemberVm), new PropertyMetadata(null));

        private ObservableCollection<MemberVm> _filterResults = new ObservableCollection<MemberVm>();
        private ObservableCollection<BaseActionVm> _actions = new ObservableCollection<BaseActionVm>();

        public SearchMemberVm()
        {
            ClearSelectedMemberCommand = new AlwaysOnCommand(ClearSelectedMember);
            ClearTextCommand = new AlwaysOnCommand(ClearText);
            // The registered default is already "", so this assignment raises no change callback
            // and starts no search.
            FilterText = "";
            SelectMemberCommand = new GenericAlwaysOnCommand<MemberVm>(SelectMember);

            SearchMemberByCard = SettingController.Business.Services.CurrentSettings.SearchMemberByCard;
            SearchMemberById = SettingController.Business.Services.CurrentSettings.SearchMemberById;
            SearchMemberByName = SettingController.Business.Services.CurrentSettings.SearchMemberByName;
            SearchMemberByTell = SettingController.Business.Services.CurrentSettings.SearchMemberByTell;
            SearchMemberByMobile = SettingController.Business.Services.CurrentSettings.SearchMemberByMobile;
            SearchMemberByNationalCode = SettingController.Business.Services.CurrentSettings.SearchMemberByNationalCode;
            SearchMemberByNameWithPartial = SettingController.Business.Services.CurrentSettings.SearchMemberByNameWithPartial;

            _timerSearch = new System.Windows.Forms.Timer();
            _timerSearch.Interval = 1000;
            _timerSearch.Tick += _timerSearch_Tick;
        }

        public AlwaysOnCommand ClearSelectedMemberCommand { get; set; }
        public AlwaysOnCommand ClearTextCommand { get; set; }
        public GenericAlwaysOnCommand<MemberVm> SelectMemberCommand { get; set; }

        public bool IsVisiblePendingInvoice
        {
            get { return (bool)GetValue(IsVisiblePendingInvoiceProperty); }
            set { SetValue(IsVisiblePendingInvoiceProperty, value); }
        }
        public bool IsClearButtonEnabled
        {
            get { return (bool)GetValue(IsClearButtonEnabledProperty); }
            set { SetValue(IsClearButtonEnabledProperty, value); }
        }
        public CallerIdVm CallerId
        {
            get { return (CallerIdVm)GetValue(CallerIdProperty); }
            set { SetValue(CallerIdProperty, value); }
        }

        public static readonly DependencyProperty FilterTextProperty = DependencyProperty.Register(
            "FilterText", typeof(string), typeof(SearchMemberVm), new PropertyMetadata("", (d, e) =>
            {
                // Empty text clears the results at once. Any other text stops and restarts the
                // timer, so typing "a" then "ab" within a second gives a single search for "ab",
                // 1000 ms after the last keystroke.
                var item = d as SearchMemberVm;

                var value = e.NewValue as string;

                item.SetClearButtonStatus();

                if (item != null && value != null && string.IsNullOrEmpty(value))
                {
                    item.ClearResultList();
                    item.ReloadMembers("");
                }
                else if (item != null && value != null)
                {
                    item._timerSearch.Stop();
                    item._timerSearch.Start();
                }
            }));

        public string FilterText
        {
            get { return (string)GetValue(FilterTextProperty); }
            set { SetValue(FilterTextProperty, value); }
        }

        public static readonly DependencyProperty SelectedMemberProperty = DependencyProperty.Register(
            "SelectedMember", typeof(MemberVm), typeof(SearchMemberVm), new PropertyMetadata(null, (d, e) =>
            {
                var newValue = e.NewValue as MemberVm;
            }));

        public MemberVm SelectedMember
        {
            get { return (MemberVm)GetValue(SelectedMemberProperty); }
            set { SetValue(SelectedMemberProperty, value); }
        }

        public ObservableCollection<MemberVm> FilterResults
        {
            get { return _filterResults; }
        }

        public ObservableCollection<BaseActionVm> Actions
        {
            get { return _actions; }
        }

        /// <summary>
        /// Assigning "" runs the change callback only when the text was non-empty. The explicit
        /// calls cover text that was already empty, where no callback fires.
        /// </summary>
        private void ClearText()
        {
            FilterText = "";
            ClearResultList();
            SetClearButtonStatus();
        }

        private void SetClearButtonStatus()
        {
            IsClearButtonEnabled = !string.IsNullOrEmpty(FilterText);
        }

        private void _timerSearch_Tick(object sender, EventArgs e)
        {
            // Stopped first so the search runs once per pause rather than repeating every second.
            _timerSearch.Stop();
            ClearResultList();
            ReloadMembers(FilterText);
        }

        /// <summary>
        /// MemberSelected is raised with null only when a member was actually selected, so
        /// listeners are not notified when nothing changes.
        /// </summary>
        public void ClearSelectedMember()
        {
            FilterText = "";
            ClearResultList();

            if (SelectedMember != null)
            {
                SelectedMember = null;
                OnMemberSelected(SelectedMember);
            }
        }

        /// <summary>
        /// Carries the selected member, or null when the selection is cleared.
        /// </summary>
        public event EventHandler<MemberVm> MemberSelected;

        private void OnMemberSelected(MemberVm member)
        {
            MemberSelected?.Invoke(this, member);
        }

        public void ReloadMembers(string filterText)
        {
            ClearResultList();
            if (!string.IsNullOrEmpty(filterText))
            {
                // The Where is evaluated lazily during the foreach and re-reads FilterResults for
                // each candidate. A member is therefore skipped if its Id equals the
                // MemberSubscriptionCode of a row already added in this loop.
                var items = BusinessLogic.Console.Member.Member.SearchMembers(filterText, SearchMemberById, SearchMemberByName, SearchMemberByNameWithPartial, SearchMemberByTell, SearchMemberByMobile, SearchMemberByNationalCode, _pageIndex, _pageSize).Where(m => !FilterResults.Select(f => f.MemberSubscriptionCode).Contains(m.Id));
                // Row numbers start at 1: the first result gets RowIndex 1 and the second gets 2.
                int index = 0;
                foreach (Model.Members.EntityModels.Member item in items)
                {
                    index++;
                    FilterResults.Add(new MemberVm(item) { RowIndex = index });
                }
            }

            // ClearResultList has already set this to true, so a search with no matches leaves
            // pending invoices visible.
            if (FilterResults.Count > 0)
                IsVisiblePendingInvoice = false;
        }

        /// <summary>
        /// Does not assign SelectedMember. It only hides pending invoices and forwards the member
        /// to MemberSelected listeners.
        /// </summary>
        public void SelectMember(MemberVm member)
        {
            IsVisiblePendingInvoice = false;
            OnMemberSelected(member);

        }

        /// <summary>
        /// Resets paging along with the list, so the next search starts again from page 0.
        /// </summary>
        public void ClearResultList()
        {
            FilterResults.Clear();
            IsVisiblePendingInvoice = true;
            _pageIndex = 0;
        }
    }
}
