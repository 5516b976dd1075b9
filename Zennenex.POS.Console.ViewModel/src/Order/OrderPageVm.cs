using System;
using System.Linq;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Discount.Business;
using Zennenex.POS.Console.ViewModel.ConsoleActionEditor;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.Console.ViewModel.Saloon;
using Zennenex.POS.Console.ViewModel.TempOrder;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// The order-taking page: the current order, the menu with its selected category, the action
    /// panel and its editor, and the order's member.
    /// </summary>
    public class OrderPageVm : DependencyObject, System.ComponentModel.INotifyPropertyChanged
    {
        public OrderPageVm(ConsoleMode consoleMode)
        {
            ConsoleMode = consoleMode;
            OrderActionPanel = new ConsoleActionPanelVm();
            ActionEditor = new ActionEditorVm(OrderActionPanel);
            defaultActionSelectorPageVm = new DefaultActionSelectorPageVm();
            SaveTemporaryOrderVm = new SaveTemporaryOrderVm();
            CurrentOrder = OrderVm.CreateEmptyOrderVm(consoleMode);
            IsEnableMagicButton = true;
        }

        public ConsoleMode ConsoleMode { get; private set; }
        private OrderVm _currentOrder;
        public OrderVm CurrentOrder { get { return _currentOrder; } set { _currentOrder = value; NotifyPropertyChanged(nameof(CurrentOrder)); } }

        /// <summary>
        /// The action panel reads the current order under this name.
        /// </summary>
        public OrderVm Order
        {
            get { return CurrentOrder; }
        }

        public ConsoleActionPanelVm OrderActionPanel { get; private set; }
        public ActionEditorVm ActionEditor { get; private set; }
        public DefaultActionSelectorPageVm defaultActionSelectorPageVm { get; private set; }
        public SaveTemporaryOrderVm SaveTemporaryOrderVm { get; private set; }
        private FoodCategoryVm _selectedFoodCategory;
        public FoodCategoryVm SelectedFoodCategory { get { return _selectedFoodCategory; } set { _selectedFoodCategory = value; NotifyPropertyChanged(nameof(SelectedFoodCategory)); } }
        public TableVm EditingTable { get; set; }
        public bool IsEnableMagicButton { get; set; }
        public bool IsShowDefaultActionSelectorPageVm { get; set; }
        public bool IsEnableSaveTemporary { get; set; }
        private string _totalPriceLable;
        public string TotalPriceLable { get { return _totalPriceLable; } private set { _totalPriceLable = value; NotifyPropertyChanged(nameof(TotalPriceLable)); } }

        // Tells the page's bindings of a new order, total or category (each can be null, which a
        // dependency property refuses under Mono).
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public MenuVm Menu
        {
            get { return ConsoleWindowVm.Instance.Menu; }
        }

        public BaseActionVm GetActionVm(ConsoleActionKind actionKind)
        {
            return ActionEditor.AllActions.FirstOrDefault(a => a.ActionKind == actionKind);
        }

        /// <summary>
        /// The member becomes the order's; a delivery order takes the fee of the member's region.
        /// </summary>
        public void SetCurrentMember(MemberVm member)
        {
            CurrentOrder.Member = member;
            if (member != null && string.IsNullOrEmpty(CurrentOrder.Address))
                CurrentOrder.Address = member.Model?.Address;
            if (member != null && CurrentOrder.OrderMode == ConsoleMode.DeliveryService)
                CurrentOrder.OrderDetails.DeliveryPrice.Value = member.DefaultDeliveryPaymentPrice;
        }

        /// <summary>
        /// The member becomes the order's, with its favourites and discounts; null clears it.
        /// </summary>
        public void SettingWithMember(MemberVm member)
        {
            SetCurrentMember(member);
            CalculationsMemberDiscountaAndShowDiscountInformation();
            SetTotalPriceLable();
        }

        /// <summary>
        /// The order takes the discount Zennenex.POS's rules pick among the member's discount groups and its
        /// own percent, on the order's wares and delivery fee; none leaves the order's discount.
        /// </summary>
        public void CalculationsMemberDiscountaAndShowDiscountInformation()
        {
            CurrentOrder.OrderDetails.UpdateTotalPayment();
            if (CurrentOrder.Member == null)
                return;
            CurrentOrder.Member.LoadDiscountDetails();
            var model = CurrentOrder.Model;
            var discountable = model.WaresTotalPrice.GetValueOrDefault() + model.DescriptionsTotalPrice.GetValueOrDefault() + model.DeliveryPaymentPrice.GetValueOrDefault();
            var rules = new DiscountMaster();
            var discounts = rules.CalculationsMemberDiscount(CurrentOrder.Member.Model.Id, discountable);
            if (CurrentOrder.Member.DefaultDiscount > 0)
            {
                discounts.Add(rules.CreateBaseDiscountData(DiscountSourceType.MemberDiscount, CurrentOrder.Member.MemberName, null, CurrentOrder.Member.DefaultDiscount));
                discounts = rules.CalculationsBaseDiscountDataList(discounts, discountable);
            }
            var selected = discounts.FirstOrDefault(d => d.DiscountInfo.IsSelected);
            if (selected == null)
                return;
            // The price is the invoice's flat discount: Zennenex.POS.Sales.Business's total reads a percent first (an edited invoice may hold one).
            CurrentOrder.OrderDetails.DiscountPrice.Value = selected.DiscountMaster.Price.GetValueOrDefault();
            model.DiscountPercent = 0;
            model.DiscountSourceTypeId = (Zennenex.POS.Model.Discount.Enums.DiscountSourceType)selected.DiscountInfo.DiscountType;
            model.DiscountMasterId = selected.DiscountInfo.DiscountType == DiscountSourceType.DiscountGroup ? selected.DiscountMaster.Id : (int?)null;
            CurrentOrder.OrderDetails.UpdateTotalPayment();
        }

        /// <summary>
        /// A new order starts on the menu's first prices (the second price is off).
        /// </summary>
        public void SetDefaultPrice()
        {
            var useSecondPrice = GetActionVm(ConsoleActionKind.UseSecondPrice);
            if (useSecondPrice != null)
                useSecondPrice.IsSelected = false;
            Menu.ChangeFoodPrice(false);
        }

        /// <summary>
        /// The panel shows the actions of the order's service kind; saving as temporary is off
        /// for table orders.
        /// </summary>
        public void ApplyOrderOptions()
        {
            IsEnableSaveTemporary = CurrentOrder.OrderMode != ConsoleMode.SaloonService;
            SetTotalPriceLable();
        }

        public void SetTotalPriceLable()
        {
            TotalPriceLable = CurrentOrder.OrderDetails.TotalPayment.ToString("N0");
        }

        /// <summary>
        /// True (with the reason) when a new order can't be opened: the current one has unsaved
        /// items.
        /// </summary>
        public bool CheckValidationBeforeCreateNewInvoice(out string error)
        {
            error = "";
            if (CurrentOrder != null && !CurrentOrder.IsEdit && CurrentOrder.OrderItems.Count > 0
                && ConsoleWindowVm.Instance.CurrentPage == this)
            {
                error = "سفارش جاری ذخیره نشده است";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the ware to the current order, or raises the amount of its row already there.
        /// </summary>
        public void AddFoodToCurrentOrder(FoodVm food, double quantity = 1)
        {
            var item = CurrentOrder.OrderItems.FirstOrDefault(i => i.Food == food && i.OrderItemTastes.Count == 0);
            if (item == null)
            {
                item = OrderItemVm.CreateOrderItemVmWithoutModel(food, CurrentOrder.OrderItems.Count, CurrentOrder);
                item.Amount = quantity;
                CurrentOrder.OrderItems.Add(item);
            }
            else
            {
                item.Amount += quantity;
            }
            CurrentOrder.OnOrderItemUpdated();
            SetTotalPriceLable();
        }

        public void SetFirstCategory()
        {
            SelectedFoodCategory = Menu.FirstFoodCategory;
        }

        public void ReloadMenu()
        {
            Menu.ReloadMenu();
            SetFirstCategory();
        }

        public void UnSubscribeInvoiceDependancy()
        {
            Menu.Unsubscribe();
        }

        /// <summary>
        /// A present member's order is paid off on saving; false when the cashier leaves the
        /// pay-off page without paying.
        /// </summary>
        public bool PayOffPresentMember(OrderVm order)
        {
            PayOff.PayOffPageVm payOffPageVm;
            return order.PayOffInvoice(out payOffPageVm, false, false);
        }
    }
}
