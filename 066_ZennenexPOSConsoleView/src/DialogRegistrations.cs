using Zennenex.POS.Console.ViewModel.CallerId;
using Zennenex.POS.Console.ViewModel.ConsoleActionEditor;
using Zennenex.POS.Console.ViewModel.Delivery;
using Zennenex.POS.Console.ViewModel.Dialog;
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

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// Maps every view model that 067 passes to ShowDialog to the dialog view TView (App passes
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
        }
    }
}
