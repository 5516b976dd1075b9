using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.PayOff;
using Zennenex.POS.Console.ViewModel.Reservation;
using Zennenex.POS.Console.ViewModel.Saloon;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.Console.ViewModel.Tools;
using InvoicePermissions = Zennenex.POS.BusinessLogic.Console.Permissions.Invoice;
using InvoiceBusiness = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// One order on the console over its invoice (Facture): member, table, items, the details
    /// panel and the texts the cashier edits; it converts back to the invoice and the temporary
    /// order, and checks the user's permissions on it (a refused check throws with its message).
    /// </summary>
    public class OrderVm : DependencyObject, System.ComponentModel.INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Private, so the factories and Clone are the only ways in; each fills the fields from the
        /// invoice after construction.
        /// </summary>
        private OrderVm(Facture model, ConsoleMode orderMode)
        {
            Model = model;
            OrderMode = orderMode;
            OrderDetails = new OrderDetailsVm(this);
            OrderItems = new ObservableCollection<OrderItemVm>();
            // A row's amount change and its removal (its commands) reach the order's total.
            OrderItems.CollectionChanged += (s, e) =>
            {
                // NewItems is null for Remove and Reset notifications (Clear raises Reset), so the
                // empty array keeps the loop from throwing. Handlers are attached on every Add and
                // never detached here.
                foreach (OrderItemVm item in e.NewItems ?? new OrderItemVm[0])
                {
                    item.OrderItemUpdateTotalRawPriceEventHandler += (o, i) => OnOrderItemUpdated();
                    item.OrderItemDeletedEventHandler += (o, i) => OrderItemDeleted(i);
                }
            };
        }

        public Facture Model { get; set; }
        public Zennenex.POS.Model.Sales.EntityModels.TempOrder TempModel { get; set; }
        private ConsoleMode _orderMode;
        public ConsoleMode OrderMode { get { return _orderMode; } set { _orderMode = value; NotifyPropertyChanged(nameof(OrderMode)); } }
        public OrderDetailsVm OrderDetails { get; private set; }
        public ObservableCollection<OrderItemVm> OrderItems { get; private set; }
        private MemberVm _member;
        public MemberVm Member { get { return _member; } set { _member = value; NotifyPropertyChanged(nameof(Member)); } }
        public ReservationVM Reservation { get; set; }
        private TableVm _table;
        public TableVm Table { get { return _table; } set { _table = value; NotifyPropertyChanged(nameof(Table)); } }
        public GarconVm Garcon { get; set; }
        public bool IsSelected { get; set; }
        public bool IsEdit { get; set; }
        public bool IsTempOrder { get; set; }
        public bool IsEditTempOrder { get; set; }
        public bool IsDelivered { get; set; }
        public bool IsPaidOff { get; set; }
        private int _invoiceNumber;
        public int InvoiceNumber { get { return _invoiceNumber; } set { _invoiceNumber = value; NotifyPropertyChanged(nameof(InvoiceNumber)); } }
        public DateTime OrderDate { get; set; }
        public int? PrintCount { get; set; }
        public int? KitchenPrintCount { get; set; }
        public int OutPutId { get; set; }
        public int PagerId { get; set; }
        public int? PhoneId { get; set; }
        public int? AddressId { get; set; }
        private string _phone;
        public string Phone { get { return _phone; } set { _phone = value; NotifyPropertyChanged(nameof(Phone)); } }
        private string _address;
        public string Address { get { return _address; } set { _address = value; NotifyPropertyChanged(nameof(Address)); } }
        private string _descriptions;
        public string Descriptions { get { return _descriptions; } set { _descriptions = value; NotifyPropertyChanged(nameof(Descriptions)); } }
        private string _kitchenDescription;
        public string KitchenDescription { get { return _kitchenDescription; } set { _kitchenDescription = value; NotifyPropertyChanged(nameof(KitchenDescription)); } }
        public string MiscellaneousMemberName { get; set; }
        public DateTime? DeliveryTime { get; set; }
        public TimeSpan EntryTime { get; private set; }

        /// <summary>
        /// The member's name, or the name typed for a passing customer.
        /// </summary>
        public string FullName
        {
            get { return Member != null ? Member.MemberName : MiscellaneousMemberName; }
        }

        public event EventHandler OrderItemUpdated;

        // Tells the order page's bindings of a changed field.
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region Factories

        /// <summary>
        /// A new order of the mode's service kind, with the settings' service and tax percents
        /// (the delivery fee comes with the member's region) and a zero discount percent (Zennenex.POS.Sales.Business's
        /// total reads a percent before the typed discount price, and null counts as one).
        /// </summary>
        public static OrderVm CreateEmptyOrderVm(ConsoleMode orderMode)
        {
            // The cast maps by numeric value, so the two ServiceType enums must keep the same
            // numbers.
            var serviceType = orderMode.ConvertConsoleModeToServiceType();
            var order = new OrderVm(new Facture { Date = DateTime.Now, DiscountPercent = 0, FactureContainers = new List<FactureContainer>(), ServiceKind = (Zennenex.POS.Model.Sales.Enums.ServiceType)serviceType,
                ServiceTaxPercent = new InvoiceBusiness().GetServicePrice(serviceType), TaxPercent = InvoiceBusiness.GetTaxPrice() }, orderMode);
            // The two DateTime.Now reads may differ slightly. OrderDate, not the invoice's Date,
            // is what EntryTime measures from.
            order.OrderDate = DateTime.Now;
            // Only the details panel is read from the model. InvoiceNumber stays 0, Member stays
            // null, and OrderItems stays empty.
            order.OrderDetails.UpdateVmFromModel();
            return order;
        }

        public static OrderVm CreateOrderVm(Facture model, ConsoleMode orderMode, bool isEdit)
        {
            var order = new OrderVm(model, orderMode) { IsEdit = isEdit };
            // OrderItems is not filled here; FillOrderItemVMFromModel does that when the rows are
            // wanted.
            order.UpdateVmFromModel();
            return order;
        }

        /// <summary>
        /// As CreateOrderVm, and the invoice's destination (table or courier) id becomes the order's.
        /// </summary>
        public static OrderVm CreateOrderVmWithUpdateDriver(Facture model, ConsoleMode orderMode, bool isEdit)
        {
            var order = CreateOrderVm(model, orderMode, isEdit);
            // The driver's id wins over FactureOutputId. With neither, OutPutId is 0, which
            // CheckSettings reads as no table.
            order.OutPutId = model.Driver != null ? model.Driver.Id : model.FactureOutputId.GetValueOrDefault();
            return order;
        }

        /// <summary>
        /// As CreateOrderVmWithUpdateDriver, and the order's table is the saloon page's table the
        /// invoice sits on.
        /// </summary>
        public static OrderVm CreateOrderVmWithUpdateCurrentTable(Facture model, ConsoleMode orderMode, bool isEdit)
        {
            var order = CreateOrderVmWithUpdateDriver(model, orderMode, isEdit);
            // Without a saloon page, or when no table has this id, Table stays null and
            // UpdateModelFromVm writes OutPutId back instead.
            if (ConsoleWindowVm.Instance?.SaloonPage != null)
                order.Table = ConsoleWindowVm.Instance.SaloonPage.Saloons.SelectMany(s => s.Tables).FirstOrDefault(t => t._model.Id == order.OutPutId);
            return order;
        }

        /// <summary>
        /// A parked (temporary) order reopened: its invoice fields, rows and their tastes come from
        /// the temp order (the rows' order items from the menu: FillOrderItemVMFromModel).
        /// </summary>
        public static OrderVm CreateOrderVmFromTempOrder(Zennenex.POS.Model.Sales.EntityModels.TempOrder tempOrder)
        {
            // Ids are never copied, so the invoice and its rows keep their default Id, which
            // UpdateVmFromModel shows as InvoiceNumber.
            var model = CopyFields(tempOrder, new Facture());
            model.FactureContainers = tempOrder.TempOrderItems.Select(i => CopyFields(i, new FactureContainer { FactureContainerDescriptions =
                i.TempOrderItemDescriptions.Select(d => CopyFields(d, new FactureContainerDescription())).ToList() })).ToList();
            var serviceKind = tempOrder.ServiceKind.GetValueOrDefault();
            // A null service kind reads as the enum's default. Any kind other than Delivery or
            // Saloon opens as fast food.
            var orderMode = serviceKind == Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery ? ConsoleMode.DeliveryService
                : serviceKind == Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon ? ConsoleMode.SaloonService : ConsoleMode.FastFoodService;
            var order = CreateOrderVm(model, orderMode, false);
            // IsEditTempOrder stays false here; ConvertOrderToTempOrder reuses TempModel's Id only
            // once a caller sets it.
            order.IsTempOrder = true;
            order.TempModel = tempOrder;
            return order;
        }

        /// <summary>
        /// Copies the fields of the same name and type, all but the id.
        /// </summary>
        private static T CopyFields<T>(object source, T target)
        {
            // Properties match by name and exact type, so an int? source is skipped for an int
            // target rather than converted.
            foreach (var property in source.GetType().GetProperties().Where(p => p.CanRead))
            {
                var field = typeof(T).GetProperty(property.Name);
                // Reference-typed values are copied as references, so the new invoice shares those
                // objects with the temp order.
                if (field != null && field.CanWrite && field.PropertyType == property.PropertyType && property.Name != "Id")
                    field.SetValue(target, property.GetValue(source));
            }
            return target;
        }

        #endregion

        private void UpdateVmFromModel()
        {
            InvoiceNumber = Model.Id;
            // A null invoice date shows as now, so EntryTime starts at zero.
            OrderDate = Model.Date ?? DateTime.Now;
            PrintCount = Model.FacturePrintCount;
            KitchenPrintCount = Model.OrderPrintCount;
            // Null output and pager ids become 0. UpdateModelFromVm turns a pager id of 0 back
            // into null.
            OutPutId = Model.FactureOutputId.GetValueOrDefault();
            PagerId = Model.PagerID.GetValueOrDefault();
            PhoneId = Model.MemberPhoneId;
            AddressId = Model.MemberAddressId;
            Phone = Model.ReadySmsNumber;
            Address = Model.Address;
            Descriptions = Model.Descriptions;
            KitchenDescription = Model.KitchenDescription;
            MiscellaneousMemberName = Model.MiscellaneousMemberName;
            DeliveryTime = Model.DeliverTime;
            IsDelivered = Model.IsDelivered.GetValueOrDefault();
            IsPaidOff = Model.IsPaidOff.GetValueOrDefault();
            // Reservation is only ever set here, never cleared. Table and Garcon are not read; the
            // table factory and UpdateVmFromModelGarcon set them.
            Member = Model.Member != null ? new MemberVm(Model.Member) : null;
            if (Model.Reservation != null)
                Reservation = new ReservationVM(Model.Reservation);
            OrderDetails.UpdateVmFromModel();
            // Must follow the OrderDate assignment, since it measures from it.
            RefreshEntryTime();
        }

        /// <summary>
        /// Writes what the cashier edited back into the invoice.
        /// </summary>
        public void UpdateModelFromVm()
        {
            Model.MemberId = Member?.Model?.Id;
            // A chosen table overrides OutPutId, so a courier id held there is replaced once a
            // table is set.
            Model.FactureOutputId = Table != null ? Table._model.Id : OutPutId;
            Model.PagerID = PagerId == 0 ? (int?)null : PagerId;
            Model.MemberPhoneId = PhoneId;
            Model.MemberAddressId = AddressId;
            Model.ReadySmsNumber = Phone;
            Model.Address = Address;
            Model.Descriptions = Descriptions;
            Model.KitchenDescription = KitchenDescription;
            Model.MiscellaneousMemberName = MiscellaneousMemberName;
            Model.DeliverTime = DeliveryTime;
            // IsPaidOff is not written here; only ConvertOrderVmToFacture sets it, and only to
            // true.
            Model.IsDelivered = IsDelivered;
            Model.GarconId = Garcon?.Id;
            Model.ReservationId = Reservation?.Model?.Id;
            // Each row writes its own model first, so the list built next holds current
            // containers.
            foreach (var item in OrderItems)
                item.UpdateModelFromVm();
            // The invoice's rows are replaced by the current items, so a deleted item also leaves
            // the invoice.
            Model.FactureContainers = OrderItems.Select(i => i.Model).ToList();
            OrderDetails.UpdateModelFromVm();
        }

        /// <summary>
        /// The order's items from its invoice rows, each with the menu's ware.
        /// </summary>
        public void FillOrderItemVMFromModel()
        {
            OrderItems.Clear();
            var index = 0;
            foreach (var container in Model.FactureContainers ?? new List<FactureContainer>())
            {
                // Needs ConsoleWindowVm.Instance and its OrderPage. A row with no ware id looks up
                // ware 0. Indexes run 0, 1, 2… in invoice order.
                var food = ConsoleWindowVm.Instance.OrderPage.Menu.GetFoodById(container.WareId.GetValueOrDefault());
                var item = OrderItemVm.CreateOrderItemVmFromModel(container, food, index++);
                item.OrderItemParent = this;
                OrderItems.Add(item);
            }
        }

        public void OrderItemDeleted(OrderItemVm item)
        {
            // Removed before the recount, so the total no longer includes the row.
            OrderItems.Remove(item);
            OnOrderItemUpdated();
        }

        public void OnOrderItemUpdated()
        {
            // Totals first, then listeners, so handlers read the new total.
            OrderDetails.UpdateTotalPayment();
            OrderItemUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateKitchenPrintCount()
        {
            // A null count counts as 0, so the first kitchen print stores 1.
            Model.OrderPrintCount = Model.OrderPrintCount.GetValueOrDefault() + 1;
            KitchenPrintCount = Model.OrderPrintCount;
        }

        public void UpdateVmFromModelGarcon(List<GarconVm> garcons)
        {
            // With no waiter matching the invoice's GarconId, Garcon becomes null.
            Garcon = garcons.FirstOrDefault(g => g.Id == Model.GarconId);
        }

        /// <summary>
        /// Time since the order was placed, as the pages show it.
        /// </summary>
        public void RefreshEntryTime()
        {
            // Not a live clock: the value holds until this runs again, and setting it raises no
            // PropertyChanged.
            EntryTime = DateTime.Now - OrderDate;
        }

        public void SetDicountZero()
        {
            // Both the panel and the invoice are zeroed, so the discount stays 0 whichever side is
            // written back later.
            OrderDetails.DiscountPrice.Value = 0;
            Model.DiscountPrice = 0;
        }

        /// <summary>
        /// Works on the order passed in, not on this one. It returns that order's own Model, not a
        /// copy.
        /// </summary>
        public Facture ConvertOrderVmToFacture(OrderVm order, bool isPaidOff)
        {
            order.UpdateModelFromVm();
            // False leaves IsPaidOff as the invoice already had it.
            if (isPaidOff)
                order.Model.IsPaidOff = true;
            return order.Model;
        }

        public Zennenex.POS.Model.Sales.EntityModels.TempOrder ConvertOrderToTempOrder(Facture model, string fullName)
        {
            // Requires a logged-in CurrentSettings.CurrentUser.
            var tempOrder = new Zennenex.POS.Model.Sales.EntityModels.TempOrder(model, CurrentSettings.CurrentUser.UserId, fullName);
            // Only when editing a parked order does the new object take the stored order's id.
            if (IsEditTempOrder && TempModel != null)
                tempOrder.Id = TempModel.Id;
            return tempOrder;
        }

        /// <summary>
        /// A temporary order needs at least one item.
        /// </summary>
        public void TempModelValidations()
        {
            if (OrderItems.Count == 0)
                throw new Exception("برای این فاکتور محصولی انتخاب نشده است");
        }

        #region Permissions

        /// <summary>
        /// A refusal reaches callers as a plain Exception carrying the permission's message.
        /// </summary>
        private static void Check(bool allowed, string message)
        {
            if (!allowed)
                throw new Exception(message);
        }

        public void CanSaveInvoicePermission()
        {
            string message;
            Check(InvoicePermissions.CanSaveInvoice(Model, out message), message);
        }

        public void CanEditInvoicePermission()
        {
            string message;
            Check(InvoicePermissions.CanEditInvoice(Model, out message), message);
        }

        public void CanDeleteInvoicePermission()
        {
            string message;
            Check(InvoicePermissions.CanDeleteInvoice(Model, out message), message);
        }

        public void CanChangeTablePermission()
        {
            string message;
            Check(InvoicePermissions.CanChangeTable(Model, out message), message);
        }

        public void CanChangeMemberPermission()
        {
            string message;
            // This check takes no invoice, so its answer does not depend on the order.
            Check(InvoicePermissions.CanChangeMember(out message), message);
        }

        /// <summary>
        /// Lowering an item's amount on a saved order needs the increase/decrease permission.
        /// </summary>
        public void CanReduceAmount()
        {
            string message;
            // An order not opened for editing may lower amounts with no check.
            if (IsEdit)
                Check(InvoicePermissions.CanIncreaseProductAmount(out message), message);
        }

        /// <summary>
        /// A delivery order needs an address, a saloon order a table.
        /// </summary>
        public void CheckSettings()
        {
            // The address is required only when a member is attached, so a passing customer
            // without one passes.
            if (OrderMode == ConsoleMode.DeliveryService && string.IsNullOrEmpty(Address) && Member != null)
                throw new Exception("آدرس مشتری وارد نشده است");
            // A table counts as chosen through either Table or a nonzero OutPutId.
            if (OrderMode == ConsoleMode.SaloonService && Table == null && OutPutId == 0)
                throw new Exception("میز انتخاب نشده است");
        }

        #endregion

        /// <summary>
        /// Opens the pay-off page for this order; false when the cashier leaves it without paying.
        /// </summary>
        public bool PayOffInvoice(out PayOffPageVm payOffPageVm, bool deleteReceiveAmount, bool onlyIsDebit)
        {
            // The invoice is brought up to date before the pay-off page reads it.
            UpdateModelFromVm();
            payOffPageVm = new PayOffPageVm(new List<Facture> { Model }, IsPaidOff, deleteReceiveAmount, onlyIsDebit);
            var result = DialogBoxHelper.ShowDialog(payOffPageVm);
            // A dialog closed without a result (null) counts as not paid.
            return result == true;
        }

        public object Clone()
        {
            // The invoice is cloned, so edits on the copy leave this Model alone. Table, Garcon
            // and TempModel below are shared, not copied.
            var order = new OrderVm((Facture)Model.Clone(), OrderMode);
            order.UpdateVmFromModel();
            order.IsEdit = IsEdit;
            order.IsTempOrder = IsTempOrder;
            order.TempModel = TempModel;
            order.Table = Table;
            order.Garcon = Garcon;
            // Each Add runs the constructor's handler, wiring the cloned row's events to the
            // copy's totals.
            foreach (var item in OrderItems)
                order.OrderItems.Add((OrderItemVm)item.Clone());
            return order;
        }
    }
}
