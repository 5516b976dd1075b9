using System;
using System.Collections.Generic;
using Zennenex.POS.Console.ViewModel.CallerId;
using Zennenex.POS.Console.ViewModel.ConsoleActionEditor;
using Zennenex.POS.Console.ViewModel.Delivery;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Discounts;
using Zennenex.POS.Console.ViewModel.Grouping.WareGrouping;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Member.DebtorMember;
using Zennenex.POS.Console.ViewModel.OnlineOrder;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Pager;
using Zennenex.POS.Console.ViewModel.PayOff;
using Zennenex.POS.Console.ViewModel.Reservation;
using Zennenex.POS.Console.ViewModel.Saloon;
using Zennenex.POS.Console.ViewModel.TempOrder;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Grouping.MemberGrouping.ViewModel;
using Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup;
using Zennenex.POS.Grouping.WareGrouping.ViewModel;
using Zennenex.POS.Grouping.WareGrouping.ViewModel.SmartGroup;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// Maps every view model that the view-model layer passes to ShowDialog to the dialog view TView (App passes
    /// DialogWindow). DialogService looks a view up by the type named at the call, so a view model
    /// shown under another type needs that type here.
    /// </summary>
    public static class DialogRegistrations
    {
        public static void Register<TView>(IDialogService service) where TView : IDialog
        {
            service.Register<MessageBoxVm, TView>();
            service.Register<CallsPageVm, TView>();
            service.Register<DefaultActionEditorVm, TView>();
            service.Register<CourierCategoryPageVm, TView>();
            service.Register<DebtorMembersPageVm, TView>();
            service.Register<GuestCountEditorPageVm, TView>();
            service.Register<MemberEditorVm, TView>();
            service.Register<SearchMemberPageVm, TView>();
            service.Register<OnlinePageVm, TView>();
            service.Register<KitchenMessageVm, TView>();
            service.Register<TastesSelectorVm, TView>();
            service.Register<ViewFacturesPageVm, TView>();
            service.Register<PagerPageVm, TView>();
            service.Register<PayOffPageVm, TView>();
            service.Register<ReservationEditorVM, TView>();
            service.Register<ReservationSelectorVm, TView>();
            service.Register<GarconPageVm, TView>();
            service.Register<IntegratedPayOffOrdersVm, TView>();
            service.Register<SaloonPageVm, TView>();
            service.Register<TableSelectorVm, TView>();
            service.Register<TempOrderPageVm, TView>();
            // Not shown by the view-model layer itself: ConsoleWindow opens the default-action list page through it.
            service.Register<DefaultActionListPageVm, TView>();
        }

        /// <summary>
        /// Maps every view model that the view-model pages pass to IDialogMultiViewService.ShowDialog to a view per
        /// mode it is shown in: TEditView for Mode.Edit, TReadView for Mode.Read (App passes DialogWindow and
        /// ReadOnlyDialogWindow). The service keys each mode by its view type, so the two views are two types.
        /// </summary>
        public static void Register<TEditView, TReadView>(IDialogMultiViewService service)
            where TEditView : IDialog where TReadView : IDialog
        {
            Func<Dictionary<Type, Mode>> editAndRead = () => new Dictionary<Type, Mode>
                { { typeof(TEditView), Mode.Edit }, { typeof(TReadView), Mode.Read } };
            service.Register<WareGroupVm>(editAndRead());
            service.Register<DiscountDetailsVM>(editAndRead());
            service.Register<ManualGroupingVm>(editAndRead());
            service.Register<SmartGroupVm>(editAndRead());
            service.Register<ManualWareGroupingVm>(editAndRead());
            service.Register<SmartWareGroupVm>(editAndRead());
            service.Register<PayOffInfoCashierVM>(new Dictionary<Type, Mode> { { typeof(TEditView), Mode.Edit } });
        }
    }
}
