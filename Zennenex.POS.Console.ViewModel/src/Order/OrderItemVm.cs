/*
 * Wraps one order line for the console's WPF order screen and keeps a FactureContainer entity and
 * bindable dependency properties in step. Static factories build a line either new from a FoodVm
 * or from a stored model. Loading copies the model into the properties; afterwards, changes to
 * Price, Amount, Discount or Food are written back through UpdateModelFromVm once the line has a
 * nonzero OrderItemId and a Food. The model stores quantity as a negative number, while Amount
 * stays positive. Taste-list changes adjust the model's descriptions and their price, and the
 * amount commands raise events for deletion and total price.
 */
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Zennenex.POS.BusinessLogic.Console;
using Zennenex.POS.LORVIROComponents.CustomerMonitor;
using Permissions = Zennenex.POS.BusinessLogic.Console.Permissions;

namespace Zennenex.POS.Console.ViewModel.Order
{
    public class OrderItemVm : DependencyObject, ICloneable
    {
        /// <summary>
        /// Set by CreateOrderItemVmWithoutModel and Clone here. CanIncreaseProductAmountPermission
        /// reads its IsEdit flag and skips the permission check when it is null.
        /// </summary>
        public OrderVm OrderItemParent { get; set; }


        /// <summary>
        /// DecreaseAmount and DeleteItem raise this, passing the line itself as both sender and
        /// argument.
        /// </summary>
        public event EventHandler<OrderItemVm> OrderItemDeletedEventHandler;
        public void OnOrderItemDeleted(OrderItemVm item)
        {
            OrderItemDeletedEventHandler?.Invoke(this, item);
        }
        public event EventHandler<OrderItemVm> OrderItemTastesOpenedEventHandler;
        private void OnOrderItemTastesOpended(OrderItemVm item)
        {
            OrderItemTastesOpenedEventHandler?.Invoke(this, item);
        }

        /// <summary>
        /// Raised by ChangeAmount and DeleteItem, with the line as both sender and argument.
        /// </summary>
        public event EventHandler<OrderItemVm> OrderItemUpdateTotalRawPriceEventHandler;
        public void OnOrderItemUpdateTotalRawPrice()
        {
            OrderItemUpdateTotalRawPriceEventHandler?.Invoke(this, this);
        }

        /// <summary>
        /// The entity behind the line. The model constructor and Clone replace this default
        /// instance, and UpdateModelFromVm writes into whichever instance is current.
        /// </summary>
        public FactureContainer Model = new FactureContainer();

        private ObservableCollection<OrderItemTasteVm> _orderItemTastes = new ObservableCollection<OrderItemTasteVm>();


        /// <summary>
        /// Every constructor path goes through here, so each instance has its commands and its
        /// taste-list subscription before any property is set. Being private, it leaves the static
        /// factories and Clone as the ways to create a line.
        /// </summary>
        private OrderItemVm()
        {
            ShowTastesCommand = new AlwaysOnCommand(ShowTastes);
            IncreaseAmountCommand = new AlwaysOnCommand(IncreaseAmount);
            ChangeAmountCommand = new AlwaysOnCommand(ChangeAmount);
            DecreaseAmountCommand = new AlwaysOnCommand(DecreaseAmount);
            OrderItemTastes.CollectionChanged += Tastes_CollectionChanged;
        }

        /// <summary>
        /// Loading runs while Food is still null, so the property callbacks and the taste handler
        /// do not call UpdateModelFromVm on the model being read.
        /// </summary>
        private OrderItemVm(FactureContainer model)
            : this()
        {
            Model = model;
            UpdateVmFromModel();
        }

        private void UpdateVmFromModel()
        {
            OrderItemId = Model.Id;
            Price = Model.UnitPrice ?? 0;
            // Takes the stored quantity as is, which may be negative. CreateOrderItemVm overwrites
            // Amount right afterwards with the positive value.
            Amount = Model.Quantity ?? 0;
            Discount = Model.DiscountPrice ?? 0;
            UsePrice2 = Model.UsePrice2 ?? false;

            if (!string.IsNullOrEmpty(Model.Descriptions))
            {
                CustomTaste = Model.Descriptions;
            }
            // Each add raises Tastes_CollectionChanged. With Food still null it skips
            // UpdateModelFromVm, and a taste whose DescriptionId is already on the model is
            // neither added nor priced again.
            foreach (var description in Model.FactureContainerDescriptions)
            {
                OrderItemTastes.Add(new OrderItemTasteVm(description, description.Description.Name));
            }
            if (OrderItemTastes.Count > 0)
            {
                // Joins taste names with a bare comma, so two tastes give "A,B". A custom taste is
                // then appended after ", ", giving "A,B, extra".
                DescriptionTaste = OrderItemTastes.Select(s => s.TasteName).Aggregate((s, j) => s + "," + j);
            }

            if (!string.IsNullOrEmpty(CustomTaste))
            {
                DescriptionTaste += (string.IsNullOrEmpty(DescriptionTaste) ? CustomTaste : ", " + CustomTaste);
            }

        }
        private void Tastes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Once Food is set, UpdateModelFromVm sets DescriptionPrice to the sum of the tastes
                // already on the model; before that (a stored line being loaded) the model keeps its
                // stored ware, menu and price. The loop below then adds the price of each new taste
                // whose DescriptionId is not already on the model.
                if (Food != null)
                    UpdateModelFromVm();

                foreach (OrderItemTasteVm item in e.NewItems)
                {
                    // Example: the model holds a taste priced 5 and a taste priced 3 is added.
                    // UpdateModelFromVm sets DescriptionPrice to 5, and this loop adds 3 for a
                    // total of 8. Adding a taste with an existing DescriptionId leaves both the
                    // list and the price unchanged.
                    if (Model.FactureContainerDescriptions.All(f => f.DescriptionId != item.Model.DescriptionId))
                    {
                        Model.FactureContainerDescriptions.Add(item.Model);
                        Model.DescriptionPrice += item.Model.Description.Price;
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Clearing the taste list clears the stored descriptions and their price too.
                // Removing a single taste does not change the model.
                Model.FactureContainerDescriptions.Clear();
                Model.DescriptionPrice = 0;
            }
        }

        /// <summary>
        /// Copies the bindable state into the entity. It reads the current menu id from the shared
        /// console window, and it recomputes DescriptionPrice from the model's descriptions, not
        /// from the taste list.
        /// </summary>
        public void UpdateModelFromVm()
        {
            Model.UnitPrice = Price;
            // The model keeps quantities negative: Amount 3 is stored as -3, while a zero or
            // negative Amount is stored unchanged.
            Model.Quantity = Amount > 0 ? (-1 * Amount) : Amount;
            Model.DiscountPrice = Discount;
            Model.Ware = Food?.Model;
            Model.WareId = Food?.Model.Id;
            Model.MenuId = ConsoleWindowVm.Instance.OrderPage.Menu.MenuID;
            Model.Descriptions = CustomTaste;
            Model.DescriptionPrice = Model.FactureContainerDescriptions.Sum(d => d.Description.Price);
            Model.UsePrice2 = UsePrice2;
        }

        /// <summary>
        /// Builds a line from a stored model and fills BasicPriceOrderItem. OrderItemParent is left
        /// unset.
        /// </summary>
        public static OrderItemVm CreateOrderItemVmFromModel(FactureContainer model, FoodVm food, int orderItemIndex)
        {
            var orderItemVm = CreateOrderItemVm(food, orderItemIndex, model);
            orderItemVm.UpdateVmBasicPriceOrderItem();
            return orderItemVm;
        }

        /// <summary>
        /// Builds a new line with amount 1 at the food's price and attaches it to the given order,
        /// so BasicPriceOrderItem starts at that price.
        /// </summary>
        public static OrderItemVm CreateOrderItemVmWithoutModel(FoodVm food, int orderItemIndex, OrderVm order)
        {
            var mVm = CreateOrderItemVm(food, orderItemIndex);
            mVm.OrderItemParent = order;
            mVm.UpdateVmBasicPriceOrderItem();
            return mVm;
        }

        /// <summary>
        /// Leaves OrderItemParent unset and BasicPriceOrderItem at 0 until
        /// UpdateVmBasicPriceOrderItem is called.
        /// </summary>
        public static OrderItemVm CreateOrderItemVmWithoutUpdateVmBasicPriceOrderItem(FoodVm food, int orderItemIndex)
        {
            return CreateOrderItemVm(food, orderItemIndex);
        }

        private static OrderItemVm CreateOrderItemVm(FoodVm food, int orderItemIndex, FactureContainer model = null)
        {
            OrderItemVm mVm = null;
            if (model == null)
            {
                // A new line has OrderItemId 0, so the property callbacks triggered here do not
                // touch the model. The taste handler calls UpdateModelFromVm later, once tastes
                // are added.
                mVm = new OrderItemVm
                {
                    Amount = 1,
                    Food = food,
                    OrderItemIndex = orderItemIndex,
                    Price = food.Price,
                };
            }
            else
            {
                // Forces the stored quantity to be non-positive and then negates it. So Quantity
                // -3 and 3 both give Amount 3, and null gives 0.
                var amount = model.Quantity > 0 ? (model.Quantity * -1) : model.Quantity;
                // Initializer order matters. Amount and Price are assigned while Food is still
                // null, so their callbacks return early. Assigning a non-null Food last then
                // triggers one UpdateModelFromVm when the stored line has a nonzero id.
                mVm = new OrderItemVm(model)
                {
                    Amount = (amount ?? 0) * -1,
                    OrderItemIndex = orderItemIndex,
                    Price = model.UnitPrice ?? 0,
                    Food = food,
                };
            }
            return mVm;
        }


        #region Commands

        public AlwaysOnCommand ShowTastesCommand { get; set; }
        public AlwaysOnCommand IncreaseAmountCommand { get; set; }
        public AlwaysOnCommand DecreaseAmountCommand { get; set; }
        public AlwaysOnCommand ChangeAmountCommand { get; set; }

        /// <summary>
        /// Uses only amount times unit price; the discount and taste prices are not included.
        /// Example: Amount 2 at Price 150 gives 300.
        /// </summary>
        public void UpdateVmBasicPriceOrderItem()
        {
            BasicPriceOrderItem = (Amount) * (Price);
        }

        /// <summary>
        /// Rebuilds the display text from the taste list with ", " between names and appends the
        /// custom taste last. An empty list with no custom taste gives an empty string.
        /// </summary>
        public void ShowTastes()
        {
            DescriptionTaste = OrderItemTastes.Count > 0
                ? OrderItemTastes.Select(x => x.TasteName).Aggregate((a, b) => a + ", " + b)
                : "";

            if (!string.IsNullOrEmpty(CustomTaste))
            {
                DescriptionTaste += (string.IsNullOrEmpty(DescriptionTaste) ? CustomTaste : ", " + CustomTaste);
            }
        }

        /// <summary>
        /// The permission check can refuse the increase and show a dialog. Otherwise Amount
        /// changes, which for a stored line also writes the model through the property callback.
        /// </summary>
        public void IncreaseAmount()
        {
            if (!CanIncreaseProductAmountPermission())
            {
                return;
            }

            Amount++;
            UpdateVmBasicPriceOrderItem();
        }

        /// <summary>
        /// Only raises the total-price event; BasicPriceOrderItem is not recomputed here.
        /// </summary>
        public void ChangeAmount()
        {
            OnOrderItemUpdateTotalRawPrice();
        }

        public void DecreaseAmount()
        {

            // No permission check applies to decreasing. Example: Amount 1 becomes 0, the deleted
            // event is raised, and BasicPriceOrderItem keeps its last value.
            Amount--;
            if (Amount <= 0)
            {
                OnOrderItemDeleted(this);
                return;
            }
            UpdateVmBasicPriceOrderItem();
        }


        /// <summary>
        /// Amount is set to 0 before the events, so price-event listeners read a zero quantity. The
        /// method returns true in every case.
        /// </summary>
        public bool DeleteItem()
        {
            Amount = 0;
            OnOrderItemUpdateTotalRawPrice();
            OnOrderItemDeleted(this);
            return true;
        }

        /// <summary>
        /// Returns true unless the parent order is being edited and this line's OrderItemId appears
        /// among the source order's items. Only then is the invoice permission consulted, and a
        /// refusal shows its message in an error dialog before false is returned.
        /// </summary>
        public bool CanIncreaseProductAmountPermission()
        {
            var sourceOrder = ConsoleWindowVm.Instance.GetSourceOrder();
            var isSavedItem = false;
            if (sourceOrder != null)
            {
                isSavedItem = sourceOrder.OrderItems.Select(i => i.OrderItemId).Contains(OrderItemId);
            }

            if (OrderItemParent != null && OrderItemParent.IsEdit && isSavedItem)
            {
                string message = "";
                var canIncrease = Permissions.Invoice.CanIncreaseProductAmount(out message);
                if (!canIncrease)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(message), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                }
                return canIncrease;
            }
            return true;
        }

        #endregion
        #region Properties

        public int OrderItemId { get; set; }

        public static readonly DependencyProperty BasicPriceOrderItemProperty =
            DependencyProperty.Register("BasicPriceOrderItem", typeof(double), typeof(OrderItemVm), new PropertyMetadata(0.0));

        public double BasicPriceOrderItem
        {
            get { return (double)GetValue(BasicPriceOrderItemProperty); }
            set { SetValue(BasicPriceOrderItemProperty, value); }
        }

        public ObservableCollection<OrderItemTasteVm> OrderItemTastes
        {
            get { return _orderItemTastes; }
        }

        public static readonly DependencyProperty DescriptionTasteProperty =
            DependencyProperty.Register("DescriptionTaste", typeof(string), typeof(OrderItemVm), new PropertyMetadata(""));

        public string DescriptionTaste
        {
            get { return (string)GetValue(DescriptionTasteProperty); }
            set { SetValue(DescriptionTasteProperty, value); }
        }

        public static readonly DependencyProperty CustomTasteProperty =
            DependencyProperty.Register("CustomTaste", typeof(string), typeof(OrderItemVm), new PropertyMetadata(""));

        public string CustomTaste
        {
            get { return (string)GetValue(CustomTasteProperty); }
            set { SetValue(CustomTasteProperty, value); }
        }

        public static readonly DependencyProperty OrderItemIndexProperty =
            DependencyProperty.Register("OrderItemIndex", typeof(int), typeof(OrderItemVm), new PropertyMetadata(0));

        public int OrderItemIndex
        {
            get { return (int)GetValue(OrderItemIndexProperty); }
            set { SetValue(OrderItemIndexProperty, value); }
        }

        /// <summary>
        /// Food, Amount, Discount and Price share PropertyChangedOrderItem, and WPF calls it only
        /// when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty FoodProperty =
            DependencyProperty.Register("Food", typeof(FoodVm), typeof(OrderItemVm), new PropertyMetadata(null, PropertyChangedOrderItem));

        public FoodVm Food
        {
            get { return (FoodVm)GetValue(FoodProperty); }
            set { SetValue(FoodProperty, value); }
        }

        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register("Amount", typeof(double), typeof(OrderItemVm), new PropertyMetadata((double)0, PropertyChangedOrderItem));

        public double Amount
        {
            get { return (double)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        /// <summary>
        /// Skips write-back for lines whose OrderItemId is 0, such as ones built without a model.
        /// It also skips it while Food is unassigned, which covers loading from a model.
        /// </summary>
        private static void PropertyChangedOrderItem(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var orderItem = ((OrderItemVm)obj);
            if (orderItem.OrderItemId == 0)
            {
                return;
            }
            if (orderItem.Food == null)
            {
                return;
            }

            orderItem.UpdateModelFromVm();
        }
        /// <summary>
        /// Sends the given item's model, not this instance, to the customer monitor when that form
        /// is open. Quantity is flipped to positive, and the descriptions are the taste names
        /// joined by commas followed by the custom text, e.g. "A,B,extra".
        /// </summary>
        public void UpdateCustomerMonitor(OrderItemVm item)
        {
            if (ConsoleWindowVm.Instance._frmCustomerMonitor != null)
            {
                var orderItem = new OrderItem()
                {
                    DescriptionsUnitPrice = item.Model.DescriptionPrice??0,
                    Quantity = (item.Model.Quantity ?? 0) < 0 ? (-1 * (item.Model.Quantity ?? 0)) : (item.Model.Quantity ?? 0),
                    UnitPrice = item.Model.UnitPrice??0,
                    WareId = item.Model.WareId??0,
                    WareName = item.Model.Ware.Name,
                };

                if (item.Model.FactureContainerDescriptions.Count > 0)
                {
                    orderItem.Descriptions = item.Model.FactureContainerDescriptions.Select(s => s.Description.Name).Aggregate((s, j) => s + "," + j);
                }

                if (item.Model.FactureContainerDescriptions.Count > 0 && !string.IsNullOrEmpty(item.Model.Descriptions))
                {
                    orderItem.Descriptions += ",";
                }
                if (!string.IsNullOrEmpty(item.Model.Descriptions))
                {
                    orderItem.Descriptions += (item.Model.Descriptions);
                }
                ConsoleWindowVm.Instance._frmCustomerMonitor.AddOrderItem(orderItem);
            }
        }

        public static readonly DependencyProperty DiscountProperty =
            DependencyProperty.Register("Discount", typeof(int), typeof(OrderItemVm), new PropertyMetadata(0, PropertyChangedOrderItem));


        public int Discount
        {
            get { return (int)GetValue(DiscountProperty); }
            set { SetValue(DiscountProperty, value); }
        }

        /// <summary>
        /// Unlike the dependency properties, changing this does not write the model. The new value
        /// reaches Model.UsePrice2 on the next UpdateModelFromVm.
        /// </summary>
        public bool UsePrice2 { get; set; }

        public static readonly DependencyProperty PriceProperty =
            DependencyProperty.Register("Price", typeof(int), typeof(OrderItemVm), new PropertyMetadata(0, PropertyChangedOrderItem));


        public int Price
        {
            get => (int)GetValue(PriceProperty);
            set => SetValue(PriceProperty, value);
        }
        #endregion

        #region IClonable
        /// <summary>
        /// Copies the model and clones each taste, but fills the taste field directly, so no add
        /// events fire and the cloned model's descriptions stay as copied. The handler is attached
        /// to the new list afterwards. Food is assigned after OrderItemId, so for a stored line it
        /// triggers one UpdateModelFromVm on the cloned model. Food and OrderItemParent are shared
        /// with the source, not cloned.
        /// </summary>
        public object Clone()
        {
            var obj = new OrderItemVm();
            obj.Model = this.Model.Clone() as FactureContainer;
            obj.Amount = this.Amount;
            obj.OrderItemId = this.OrderItemId;
            obj.Price = this.Price;
            obj.UsePrice2 = this.UsePrice2;
            obj.DescriptionTaste = this.DescriptionTaste;
            obj.CustomTaste = this.CustomTaste;
            obj.OrderItemIndex = this.OrderItemIndex;
            obj.Discount = this.Discount;
            obj._orderItemTastes = new ObservableCollection<OrderItemTasteVm>(OrderItemTastes.Select(x => (OrderItemTasteVm)x.Clone()));
            obj.Food = this.Food;
            obj.OrderItemParent = this.OrderItemParent;
            if (this.OrderItemTastes != null)
                obj.OrderItemTastes.CollectionChanged += obj.Tastes_CollectionChanged;
            obj.BasicPriceOrderItem = this.BasicPriceOrderItem;
            return obj;
        }
        #endregion


    }
}
