/*
 * Edits and displays one member smart group: its name, description, active flag and two purchase
 * filters, each held as a child view model whose IsSelected marks whether it takes part. The
 * constructor copies the basic fields from the GroupMaster model but leaves both filters empty and
 * unselected, so fillValues must be called afterwards to load the saved filters. Ok runs
 * Validation and only then passes to the OK dialog command, and the list view model reads the
 * resulting values to save them. Assigned members are loaded a page at a time on the dispatcher
 * thread into AssignedMembers.
 */
namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using Console.ViewModel.Dialog;
    using Console.ViewModel.Member;
    using Console.ViewModel.Tools;
    using Model.Grouping.EntityModels;
    using POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;
    using POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
    using POS.BusinessLogic.Console.Member;
    using Zennenex.Utility.LogManager;
    using SmartGroup.DetailsSmartGroup;
    using POS.ViewModel;
    using GroupMasterLogic = POS.BusinessLogic.Console.Grouping.Business.GroupMaster;
    using MessageBoxButton = Console.ViewModel.Tools.MessageBoxButton;
    using MessageBoxImage = Console.ViewModel.Tools.MessageBoxImage;

    public class SmartGroupVm : DependencyObject, IDialogCloseRequested, ICloneable
    {
        #region Dependency Properties

        public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register(
            "GroupName", typeof(string), typeof(SmartGroupVm), new PropertyMetadata(""));

        public static readonly DependencyProperty GroupDescriptionProperty = DependencyProperty.Register(
            "GroupDescription", typeof(string), typeof(SmartGroupVm), new PropertyMetadata(""));

        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            "IsActive", typeof(bool), typeof(SmartGroupVm), new PropertyMetadata(true));

        public static readonly DependencyProperty PriceOfBuyingInPeriodFilteringProperty =
            DependencyProperty.Register(
                "PriceOfBuyingInPeriodFiltering", typeof(PriceOfBuyingInPeriodFilteringVm), typeof(SmartGroupVm),
                new PropertyMetadata(null));

        public static readonly DependencyProperty CountOfBuyingInPeriodFilteringProperty =
            DependencyProperty.Register(
                "CountOfBuyingInPeriodFiltering", typeof(CountOfBuyingInPeriodFilteringVm), typeof(SmartGroupVm),
                new PropertyMetadata(null));

        #endregion Dependency Properties

        #region Events and Methods

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            // The null-conditional invoke makes a call with no subscribers a no-op.
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        #endregion Events and methods

        #region Fields

        /// <summary>
        /// Shared with clones made by Clone and replaced by the list view model after a create;
        /// UpdateVmFromModel reads from it.
        /// </summary>
        public GroupMaster _model;
        /// <summary>
        /// Zero-based page number passed, together with the page size, to the member id query;
        /// ReloadGetMembersGroupMaster resets it to zero.
        /// </summary>
        public int _viewPageIndex;
        public int _viewPageSize = 20;
        ObservableCollection<MemberVm> _assignedMembers = new ObservableCollection<MemberVm>();

        #endregion Fields

        /// <summary>
        /// Rebuilt on each Validation call and shown by Ok when validation fails.
        /// </summary>
        string errorMessage = "";

        #region Constructor

        public SmartGroupVm(GroupMaster model)
        {
            _model = model;
            // Empty filter objects are created here so Validation and the list's save code can
            // read IsSelected without null checks before fillValues runs.
            CountOfBuyingInPeriodFiltering = new CountOfBuyingInPeriodFilteringVm();
            PriceOfBuyingInPeriodFiltering = new PriceOfBuyingInPeriodFilteringVm();
            OkCommand = new AlwaysOnCommand(Ok);
            CancelCommand = new AlwaysOnCommand(Cancel);
            OkDialog = DialogActionCommand.CreateOkCommand(this);
            CancelDialog = DialogActionCommand.CreateCancelCommand(this);
            UpdateVmFromModel();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// A plain property rather than a dependency property, so changes made after the view binds
        /// are not pushed to it; the list sets it before showing the dialog.
        /// </summary>
        public bool CanEdit { get; set; }

        public int Id { get; set; }

        public IDialogService DialogService { get; set; }

        public AlwaysOnCommand OkCommand { get; set; }

        public AlwaysOnCommand CancelCommand { get; set; }

        public DialogActionCommand CancelDialog { get; set; }

        public DialogActionCommand OkDialog { get; set; }

        public ObservableCollection<MemberVm> AssignedMembers
        {
            get { return _assignedMembers; }
        }

        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        public string GroupDescription
        {
            get { return (string)GetValue(GroupDescriptionProperty); }
            set { SetValue(GroupDescriptionProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public PriceOfBuyingInPeriodFilteringVm PriceOfBuyingInPeriodFiltering
        {
            get { return (PriceOfBuyingInPeriodFilteringVm)GetValue(PriceOfBuyingInPeriodFilteringProperty); }
            set { SetValue(PriceOfBuyingInPeriodFilteringProperty, value); }
        }

        public CountOfBuyingInPeriodFilteringVm CountOfBuyingInPeriodFiltering
        {
            get { return (CountOfBuyingInPeriodFilteringVm)GetValue(CountOfBuyingInPeriodFilteringProperty); }
            set { SetValue(CountOfBuyingInPeriodFilteringProperty, value); }
        }

        public void ReloadGetMembersGroupMaster()
        {
            // Resetting the page and clearing the list first keeps a repeated view from appending
            // the same members again.
            _viewPageIndex = 0;
            _assignedMembers.Clear();
            GetMembersGroupMaster();
        }

        public void GetMembersGroupMaster()
        {
            // Invoke is synchronous: the caller waits while the member ids and members are fetched
            // and wrapped on the dispatcher's thread, queued at Background priority behind input
            // and rendering work.
            Dispatcher.Invoke(() =>
            {
                foreach (var member in Member.GetMembers(GroupMasterLogic.GetMembersIdGroupMaster(Id, _viewPageIndex, _viewPageSize)))
                {
                    // An exception from wrapping or loading a member ends the loop and propagates
                    // out of Invoke; members added before it stay in the list.
                    try
                    {
                        var memberVm = new MemberVm(member);
                        memberVm.LoadPhonesAndAddresses();
                        _assignedMembers.Add(memberVm);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }, System.Windows.Threading.DispatcherPriority.Background);
        }

        #endregion Properties

        #region Methods

        #region Select model

        public void fillValues()
        {
            // With no stored query strings, both filters keep whatever they already hold.
            if (_model.QueryStrings != null)
            {
                var modelDatas = GroupMasterLogic.GenerateFilterGroupToClass(_model.QueryStrings.ToList());

                // Entries of other filter kinds are skipped, and if two entries share a kind the
                // later one replaces the earlier. ObjectData is cast to the matching filtering
                // class, so an entry of another type throws InvalidCastException.
                foreach (var g in modelDatas)
                {
                    if ((EnumFiltering)g.EnumData == EnumFiltering.CountOfBuyingInPeriodFiltering)
                    {
                        CountOfBuyingInPeriodFiltering = new CountOfBuyingInPeriodFilteringVm((CountOfBuyingInPeriodFiltering)g.ObjectData);
                        CountOfBuyingInPeriodFiltering.IsSelected = true;
                    }
                    else if ((EnumFiltering)g.EnumData == EnumFiltering.PriceOfBuyingInPeriodFiltering)
                    {
                        PriceOfBuyingInPeriodFiltering = new PriceOfBuyingInPeriodFilteringVm((PriceOfBuyingInPeriodFiltering)g.ObjectData);
                        PriceOfBuyingInPeriodFiltering.IsSelected = true;
                    }
                }
            }
        }

        #endregion Select model

        #region Model Update

        /// <summary>
        /// Copies only the basic fields; fillValues loads the filters separately.
        /// </summary>
        public void UpdateVmFromModel()
        {
            Id = _model.Id;
            GroupName = _model.GroupName;
            GroupDescription = _model.GroupDescription;
            IsActive = _model.IsActive;
        }

        #endregion Model Update

        #region Vm Update

        /// <summary>
        /// Every check runs even after a failure, so errorMessage collects one line per problem.
        /// For example, an empty name with no filter selected yields two lines, each starting with
        /// a line break. Zero counts as an empty field, so a selected filter with FromPrice 0 is
        /// rejected even when ToPrice and PeriodCount are set.
        /// </summary>
        bool Validation()
        {
            var isValid = true;
            errorMessage = "";
            if (string.IsNullOrEmpty(GroupName))
            {
                isValid = false;
                errorMessage += "\r\nنام گروه را وارد کنید.";
            }

            if (!PriceOfBuyingInPeriodFiltering.IsSelected && !CountOfBuyingInPeriodFiltering.IsSelected)
            {
                isValid = false;
                errorMessage += "\r\nحداقل یکی از تخفیف ها باید پر باشد.";
            }

            if (PriceOfBuyingInPeriodFiltering.IsSelected)
            {
                if (PriceOfBuyingInPeriodFiltering.FromPrice == 0
                    || PriceOfBuyingInPeriodFiltering.ToPrice == 0
                    || PriceOfBuyingInPeriodFiltering.PeriodCount == 0)
                {
                    isValid = false;
                    errorMessage +=
                        "\r\nتمام فیلد های گروه بندی بر اساس مبلغ خرید مشترکین باید پر باشد.";
                }
            }

            if (CountOfBuyingInPeriodFiltering.IsSelected)
            {
                if (CountOfBuyingInPeriodFiltering.FromCount == 0
                    || CountOfBuyingInPeriodFiltering.ToCount == 0
                    || CountOfBuyingInPeriodFiltering.PeriodCount == 0)
                {
                    isValid = false;
                    errorMessage +=
                        "\r\nتمام فیلد های گروه بندی بر اساس تعداد خرید مشترکین باید پر باشد.";
                }
            }

            return isValid;
        }

        #endregion Vm Update

        #region Content creation

        void Cancel()
        {
            CancelDialog.Execute();
        }

        void Ok()
        {
            // On failure the dialog stays open and the collected errors are shown; OkDialog runs
            // only when every check passes.
            if (!Validation())
            {
                var dialogVm = new MessageBoxVm("خطا", new Exception(errorMessage), MessageBoxButton.OK,
                MessageBoxImage.Error);
                DialogService.ShowDialog(dialogVm);
                return;
            }

            OkDialog.Execute();
        }

        #endregion Content creation

        /// <summary>
        /// The copy shares the same _model, is rebuilt by its constructor and then takes this
        /// instance's current basic fields, so unsaved edits carry over. Filters, CanEdit,
        /// DialogService and assigned members are not copied, and the clone starts with empty
        /// filters until fillValues runs.
        /// </summary>
        public object Clone()
        {
            try
            {
                return new SmartGroupVm(_model)
                {
                    Id = Id,
                    GroupName = GroupName,
                    GroupDescription = GroupDescription,
                    IsActive = IsActive
                };
            }
            catch (Exception e)
            {
                // Logs the failure with this type and method before rethrowing.
                Logger.SaveError(e, GetType(), MethodBase.GetCurrentMethod());
                throw e;
            }
        }

        #endregion Methods
    }
}
