/*
 * Wraps a Driver entity as a bindable table. It holds the table's position and shape on the floor
 * layout, a status derived from the print counts of its orders, the running total and joined
 * invoice numbers of those orders, and a soft-delete flag confirmed through a dialog. Changes to
 * Location and Shape, and confirmed deletions, set IsModifiedChenge, which the saloon view model
 * uses to pick the tables to reload. UpdateModelFromVm writes shape, position and activity back
 * into the Driver. AddOrderToTable, SetStatus and LoadStatus recompute Status, FactureTotal and
 * InvoiceNumbers from Orders. Clone copies the bindable state into a new instance that shares the
 * order objects.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.ViewModel;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
using System.Windows.Data;
using System.Collections.Generic;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class TableVm : DependencyObject, ICloneable
    {
        /// <summary>
        /// Clone reassigns this field. The write-backs in UpdateModelFromVm and LoadTableStatus go
        /// to whichever Driver it holds at that moment.
        /// </summary>
        public Driver _model;

        public TableVm(Driver model)
        {
            _model = model;
            TableName = model.Name;
            Id = model.Id;
            // A driver without a category leaves saloon null here. SaloonVm overwrites it with the
            // category name in its initializer.
            saloon = model.DriverCategory?.Name;

            ChangeShapeCommand = new AlwaysOnCommand(ChangeShape);
            PrintInvoiceCommand = new AlwaysOnCommand(PrintInvoice);
            RezervCommand = new AlwaysOnCommand(Rezerv);
            CancelRezervCommand = new AlwaysOnCommand(CancelRezerv);
        }
        void InvoiceNumbers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                CollectionViewSource.GetDefaultView(this.InvoiceNumbers).DeferRefresh();
        }
        private ObservableCollection<OrderVm> _orders = new ObservableCollection<OrderVm>();


        private ObservableCollection<OrderVm> _currentOrdersInPage = new ObservableCollection<OrderVm>();
        /// <summary>
        /// Id is a plain property with no change notification. UpdateVmfromModel uses it as the key
        /// for the stored layout.
        /// </summary>
        public int Id { get; set; }
        public AlwaysOnCommand ChangeShapeCommand { get; set; }
        public AlwaysOnCommand PrintInvoiceCommand { get; set; }
        public AlwaysOnCommand RezervCommand { get; set; }
        public AlwaysOnCommand CancelRezervCommand { get; set; }


        /// <summary>
        /// Set by the Location/Shape change callback and by a confirmed deletion.
        /// SaloonVm.UpdateVmFromModel reads it to decide which tables to reload.
        /// </summary>
        public bool IsModifiedChenge { get; set; }

        /// <summary>
        /// Keeps SumPriceOrders in step with Orders incrementally: each added order adds its
        /// TotalPayment and each removed one subtracts it. For example, orders of 100 and 250 give
        /// 350, and removing the 100 leaves 250. Replace recomputes the sum from scratch but leaves
        /// InvoiceNumbers as it was.
        /// </summary>
        private void Orders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var newOrder in e.NewItems)
                {
                    SumPriceOrders = SumPriceOrders + ((OrderVm)newOrder).OrderDetails.TotalPayment;
                    // The string is rebuilt from the whole collection, not just the new item, so
                    // after each item it lists every current invoice number joined by comma and
                    // space.
                    InvoiceNumbers = string.Join(", ", Orders.Select(a => a.InvoiceNumber).ToList());

                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var newOrder in e.OldItems)
                {
                    SumPriceOrders = SumPriceOrders - ((OrderVm)newOrder).OrderDetails.TotalPayment;
                    InvoiceNumbers = string.Join(", ", Orders.Select(a => a.InvoiceNumber).ToList());

                }
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _orders = new ObservableCollection<OrderVm>();
                SumPriceOrders = 0;
                InvoiceNumbers = "";
            }
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                SumPriceOrders = 0;
                foreach (var order in Orders)
                {
                    SumPriceOrders = SumPriceOrders + order.OrderDetails.TotalPayment;
                }
            }
        }

        public static readonly DependencyProperty saloonProperty = DependencyProperty.Register("saloon", typeof(string), typeof(TableVm), new PropertyMetadata(""));

        public string saloon
        {
            get { return (string)GetValue(saloonProperty); }
            set { SetValue(saloonProperty, value); }
        }

        public static readonly DependencyProperty InvoiceNumbersProperty = DependencyProperty.Register("InvoiceNumbers", typeof(string), typeof(TableVm), new PropertyMetadata(""));

        public string InvoiceNumbers
        {
            get { return (string)GetValue(InvoiceNumbersProperty); }
            set { SetValue(InvoiceNumbersProperty, value); }
        }

        public static readonly DependencyProperty SumPriceOrdersProperty = DependencyProperty.Register("SumPriceOrders", typeof(int), typeof(TableVm), new PropertyMetadata(0));

        public int SumPriceOrders
        {
            get { return (int)GetValue(SumPriceOrdersProperty); }
            set { SetValue(SumPriceOrdersProperty, value); }
        }

        public static readonly DependencyProperty IsSelectedForIntegratedPrintProperty = DependencyProperty.Register("IsSelectedForIntegratedPrint", typeof(bool), typeof(TableVm), new PropertyMetadata(false));

        public bool IsSelectedForIntegratedPrint
        {
            get { return (bool)GetValue(IsSelectedForIntegratedPrintProperty); }
            set { SetValue(IsSelectedForIntegratedPrintProperty, value); }
        }


        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(TableVm), new PropertyMetadata(false));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public static readonly DependencyProperty TableNameProperty = DependencyProperty.Register(
           "TableName", typeof(string), typeof(TableVm), new PropertyMetadata(""));

        public string TableName
        {
            get { return (string)GetValue(TableNameProperty); }
            set { SetValue(TableNameProperty, value); }
        }


        public static readonly DependencyProperty GarsonNameProperty = DependencyProperty.Register(
            "GarsonName", typeof(string), typeof(TableVm), new PropertyMetadata(""));

        public string GarsonName
        {
            get { return (string)GetValue(GarsonNameProperty); }
            set { SetValue(GarsonNameProperty, value); }
        }

        public static readonly DependencyProperty FactureTotalProperty = DependencyProperty.Register(
            "FactureTotal", typeof(int), typeof(TableVm), new PropertyMetadata(0));

        public int FactureTotal
        {
            get { return (int)GetValue(FactureTotalProperty); }
            set { SetValue(FactureTotalProperty, value); }
        }


        /// <summary>
        /// DateTime.Now is evaluated once, when the static registration runs, so every TableVm that
        /// never sets CurrentDate reports that same moment.
        /// </summary>
        public static readonly DependencyProperty CurrentDateProperty = DependencyProperty.Register(
            "CurrentDate", typeof(DateTime), typeof(TableVm), new PropertyMetadata(DateTime.Now));

        public DateTime CurrentDate
        {
            get { return (DateTime)GetValue(CurrentDateProperty); }
            set { SetValue(CurrentDateProperty, value); }
        }



        /// <summary>
        /// new DateTime() is DateTime.MinValue. SaloonVm replaces it with the server date.
        /// </summary>
        public static readonly DependencyProperty EntryTimeProperty = DependencyProperty.Register(
            "EntryTime", typeof(DateTime), typeof(TableVm), new PropertyMetadata(new DateTime()));

        public DateTime EntryTime
        {
            get { return (DateTime)GetValue(EntryTimeProperty); }
            set { SetValue(EntryTimeProperty, value); }
        }
        
        /// <summary>
        /// Location and Shape share ValueChangedModifiedChengeCallback, which WPF runs only when
        /// the new value differs from the old one. Assigning the same point again does not mark the
        /// table modified.
        /// </summary>
        public static readonly DependencyProperty LocationProperty = DependencyProperty.Register(
            "Location", typeof(Point), typeof(TableVm), new PropertyMetadata(new Point(), ValueChangedModifiedChengeCallback));

        public Point Location
        {
            get { return (Point)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        public static readonly DependencyProperty ShapeProperty = DependencyProperty.Register(
            "Shape", typeof(TableShapes), typeof(TableVm), new PropertyMetadata(TableShapes.Square, ValueChangedModifiedChengeCallback));

        public TableShapes Shape
        {
            get { return (TableShapes)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        public static readonly DependencyProperty IsEmptyTableProperty = DependencyProperty.Register(
            "IsEmptyTable", typeof(bool), typeof(TableVm), new PropertyMetadata(false));

        public bool IsEmptyTable
        {
            get { return (bool)GetValue(IsEmptyTableProperty); }
            set { SetValue(IsEmptyTableProperty, value); }
        }

        /// <summary>
        /// The callback keeps IsEmptyTable equal to Status == Empty, but only on a real change.
        /// Setting Empty on a fresh instance, whose default is already Empty, leaves IsEmptyTable
        /// false.
        /// </summary>
        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(
            "Status", typeof(TableStatus), typeof(TableVm), new PropertyMetadata(TableStatus.Empty, new PropertyChangedCallback((d, e) =>
            {
                TableVm tableVm = d as TableVm;

                if ((TableStatus)e.NewValue == TableStatus.Empty)
                {
                    tableVm.IsEmptyTable = true;
                }
                else
                {
                    tableVm.IsEmptyTable = false;
                }
            })));

        public TableStatus Status
        {
            get { return (TableStatus)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public static readonly DependencyProperty TokenProperty = DependencyProperty.Register(
        "Token", typeof(Guid), typeof(TableVm), new PropertyMetadata(Guid.Empty));

        public Guid Token
        {
            get { return (Guid)GetValue(TokenProperty); }
            set { SetValue(TokenProperty, value); }
        }

        public static readonly DependencyProperty IsDeletedProperty = DependencyProperty.Register(
            "IsDeleted", typeof(bool), typeof(TableVm), new PropertyMetadata(false, new PropertyChangedCallback((d, e) =>
            {
                TableVm tableVm = d as TableVm;
                if ((bool)e.NewValue == true)
                {
                    // A driver stored inactive (a reload) is deleted already, so it is not asked again.
                    var result = tableVm._model.IsActive == false ? true : DialogBoxHelper.ShowDialog(new MessageBoxVm("حذف میز", new Exception("آیا از حذف این میز اطمینان دارید؟ "), Tools.MessageBoxButton.YesNo, Tools.MessageBoxImage.Question));

                    // Any result other than true, such as No or a closed dialog, sets IsDeleted
                    // back to false. That re-enters this callback through the else branch and sets
                    // IsVisible to true.
                    if (result == true)
                    {
                        OkRemoveTable(tableVm);
                    }
                    else
                    {
                        tableVm.IsDeleted = false;
                    }
                }
                else
                {
                    tableVm.IsVisible = true;
                }
            })));

        public bool IsDeleted
        {
            get { return (bool)GetValue(IsDeletedProperty); }
            set { SetValue(IsDeletedProperty, value); }
        }

        /// <summary>
        /// A confirmed deletion only hides the table and flags it. The Driver is marked inactive
        /// later, when UpdateModelFromVm writes IsActive = !IsDeleted.
        /// </summary>
        private static void OkRemoveTable(TableVm tableVm)
        {
            tableVm.IsVisible = false;
            tableVm.IsModifiedChenge = true;
        }

        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register(
            "IsVisible", typeof(bool), typeof(TableVm), new PropertyMetadata(true));

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }


        /// <summary>
        /// Selecting an order loads its item view models through FillOrderItemVMFromModel. Clearing
        /// the selection to null does nothing further.
        /// </summary>
        public static readonly DependencyProperty SelectedOrderProperty = DependencyProperty.Register(
            "SelectedOrder", typeof(OrderVm), typeof(TableVm), new PropertyMetadata(null, new PropertyChangedCallback((d, e) =>
            {
                TableVm tableVm = (TableVm)d;
                if (tableVm.SelectedOrder != null)
                {
                    tableVm.SelectedOrder.FillOrderItemVMFromModel();
                }
            })));

        public OrderVm SelectedOrder
        {
            get { return (OrderVm)GetValue(SelectedOrderProperty); }
            set { SetValue(SelectedOrderProperty, value); }
        }


        public ObservableCollection<OrderVm> Orders => _orders;

        public ObservableCollection<OrderVm> CurrentOrdersInPage => _currentOrdersInPage;

        /// <summary>
        /// Only sets fields on _model. Status and orders are not written here.
        /// </summary>
        public void UpdateModelFromVm()
        {
            // Convert.ToInt32 rounds the double coordinates to the nearest integer, with halves
            // going to even: 10.5 becomes 10 and 11.5 becomes 12.
            _model.TableLocationX = Convert.ToInt32(Location.X);
            _model.TableLocationY = Convert.ToInt32(Location.Y);
            _model.TableShape = (int)Shape;
            _model.IsActive = !IsDeleted;
        }

        /// <summary>
        /// Position comes from the stored layout keyed by Id, not from TableLocationX/Y. Shape and
        /// activity come from the model.
        /// </summary>
        public void UpdateVmfromModel()
        {
            int left = 0, top = 0;
            Zennenex.POS.BusinessLogic.Console.Saloon.Saloon.ReadFromXML(Id, ref left, ref top);
            Location = new Point(left, top);
            Shape = (TableShapes)_model.TableShape;
            // A null IsActive counts as active. IsDeleted turns true only when IsActive is false,
            // the case the IsDeleted callback handles without a dialog by hiding the table.
            IsDeleted = !(_model.IsActive ?? true);
        }

        /// <summary>
        /// ChangeStatus only updates the bindable Status. LoadTableStatus also stores the value in
        /// the Driver's FactureOutputState.
        /// </summary>
        public void ChangeStatus(TableStatus newStatus)
        {
            Status = newStatus;
        }

        public void LoadTableStatus(TableStatus newStatus)
        {
            _model.FactureOutputState = (int)newStatus;
            Status = newStatus;
        }

        /// <summary>
        /// Sorts orders by print counts. FacturePrintCount below TotalPrint counts as not printed
        /// (1 of 2). Equal non-zero counts count as printed (2 of 2). Anything else, such as 0 of 0
        /// or 3 of 2, falls into neither list. Any not-printed order gives PrintFinal; otherwise
        /// any printed order gives Printed.
        /// </summary>
        public void SetStatus()
        {
            List<OrderVm> notPrintedOrders =
                        Orders.Where(a => a.Model.FacturePrintCount.GetValueOrDefault() < a.Model.TotalPrint.GetValueOrDefault()).ToList();
            List<OrderVm> printedOrders = Orders.Where(a => a.Model.FacturePrintCount.GetValueOrDefault() != 0 && a.Model.TotalPrint.GetValueOrDefault() != 0 && a.Model.FacturePrintCount == a.Model.TotalPrint).ToList();

            if (notPrintedOrders.Count > 0)
            {
                // سفارش چاپ نشده موجود باشد
                ChangeStatus(TableStatus.PrintFinal);
            }

            else if (notPrintedOrders.Count == 0 && printedOrders.Count > 0)
            {
                // سفارش چاپ شده موجود باشد و سفاشر چاپ نشده وجود نداشته باشد
                ChangeStatus(TableStatus.Printed);
            }

            else if (Orders.Any(o => !o.OrderDetails.PackingService) && notPrintedOrders.Count == 0 &&
                printedOrders.Count == 0 && Orders.Count > 0)
            {
                //  سفارش های تحویل اول نباشند                0 سفارش  چاپ نشده |  0 سفارش چاپ شده  
                if (Orders.Any(w => w.IsPaidOff == false))
                {
                    // This branch is reached only with at least one order, none in either print
                    // list, and some order without PackingService. An unpaid order gives PreFinal
                    // and fully paid orders give Empty. If every order uses PackingService, the
                    // final else gives Empty.
                    ChangeStatus(TableStatus.PreFinal);
                }
                else
                {
                    ChangeStatus(TableStatus.Empty);
                }
            }

            else
            {
                ChangeStatus(TableStatus.Empty);
            }

            // The total is recomputed from every order rather than adjusted, and FactureTotal
            // receives the same value.
            SumPriceOrders = 0;
            foreach (var order in Orders)
            {
                SumPriceOrders = SumPriceOrders + order.OrderDetails.TotalPayment;
            }
            FactureTotal = SumPriceOrders;

             InvoiceNumbers = string.Join(", ", Orders.Select(a => a.InvoiceNumber).ToList());

        }

        /// <summary>
        /// Clearing first means the table holds exactly this one order afterwards. LoadStatus then
        /// recomputes status, total and invoice numbers and stores the status in the model.
        /// </summary>
        public void AddOrderToTable(OrderVm order)
        {
            Orders.Clear();
            Orders.Add(order);
            LoadStatus();
        }

        /// <summary>
        /// Uses the same print-count rules as SetStatus, but any order outside both lists gives
        /// PreFinal without checking PackingService or payment. The chosen status is written to the
        /// model through LoadTableStatus. No orders at all gives Empty.
        /// </summary>
        public void LoadStatus()
        {
            List<OrderVm> notPrintedOrders =
                        Orders.Where(a => a.Model.FacturePrintCount.GetValueOrDefault() < a.Model.TotalPrint.GetValueOrDefault()).ToList();
            List<OrderVm> printedOrders = Orders.Where(a => a.Model.FacturePrintCount.GetValueOrDefault() != 0 && a.Model.TotalPrint.GetValueOrDefault() != 0 && a.Model.FacturePrintCount == a.Model.TotalPrint).ToList();

            if (notPrintedOrders.Count > 0)
            {
                // سفارش چاپ نشده موجود باشد
                LoadTableStatus(TableStatus.PrintFinal);
            }

            else if (notPrintedOrders.Count == 0 && printedOrders.Count > 0)
            {
                // سفارش چاپ شده موجود باشد و سفاشر چاپ نشده وجود نداشته باشد
                LoadTableStatus(TableStatus.Printed);
            }

            else if (notPrintedOrders.Count == 0 && printedOrders.Count == 0 && Orders.Count > 0)
            {
                //  سفارش های تحویل اول نباشند                0 سفارش  چاپ نشده |  0 سفارش چاپ شده  
                LoadTableStatus(TableStatus.PreFinal);
            }
            else
            {
                LoadTableStatus(TableStatus.Empty);
            }
            SumPriceOrders = 0;
            foreach (var order in Orders)
            {
                SumPriceOrders = SumPriceOrders + order.OrderDetails.TotalPayment;
            }
            FactureTotal = SumPriceOrders;

            InvoiceNumbers= string.Join(", ", Orders.Select(a => a.InvoiceNumber).ToList());


        }

        /// <summary>
        /// Removes orders one at a time from the front, so observers receive one Remove
        /// notification per order instead of the single Reset that Clear raises.
        /// </summary>
        public void DeleteOrders()
        {
            var indexFirstOrder = 0;
            while (_orders.Count != 0)
            {
                _orders.RemoveAt(indexFirstOrder);
            }
        }

        /// <summary>
        /// Cycles Square to Triangle to Rectangle and back to Square; any other shape is left
        /// unchanged. Each step changes Shape, so the table is marked modified.
        /// </summary>
        private void ChangeShape()
        {
            if (Shape == TableShapes.Triangle)
                Shape = TableShapes.Rectangle;
            else if (Shape == TableShapes.Square)
                Shape = TableShapes.Triangle;
            else if (Shape == TableShapes.Rectangle)
                Shape = TableShapes.Square;
        }
        /// <summary>
        /// Shared by Location and Shape. Both are registered with TableVm as owner, so the cast
        /// finds a TableVm.
        /// </summary>
        private static void ValueChangedModifiedChengeCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var table = dependencyObject as TableVm;
            table.IsModifiedChenge = true;
        }

        private void CancelRezerv()
        {
        }

        private void Rezerv()
        {
        }

        private void PrintInvoice()
        {
        }

        /// <summary>
        /// The constructor wires the commands and takes name, Id and saloon from the original model
        /// before _model is swapped for the result of the Driver's own Clone.
        /// </summary>
        public object Clone()
        {
            TableVm tableVm = new TableVm(this._model);

            tableVm._model = this._model.Clone() as Driver;
            tableVm.Id = this.Id;
            tableVm.saloon = this.saloon;
            tableVm.InvoiceNumbers = this.InvoiceNumbers;
            tableVm.SumPriceOrders = this.SumPriceOrders;
            tableVm.IsSelected = this.IsSelected;
            tableVm.TableName = this.TableName;
            tableVm.GarsonName = this.GarsonName;
            tableVm.FactureTotal = this.FactureTotal;
            tableVm.CurrentDate = this.CurrentDate;
            tableVm.EntryTime = this.EntryTime;
            // Setting Location and Shape runs the change callback, so the copy is marked modified
            // whenever these differ from the defaults. IsModifiedChenge itself is not copied.
            tableVm.Location = this.Location;
            tableVm.Shape = this.Shape;
            tableVm.IsEmptyTable = this.IsEmptyTable;
            tableVm.Status = this.Status;
            // A true value runs the IsDeleted callback on the copy, which asks for confirmation
            // unless the cloned model is inactive.
            tableVm.IsDeleted = this.IsDeleted;
            tableVm.IsVisible = this.IsVisible;
            tableVm.Token = this.Token;
            // Clear runs once before the loop, so the copy holds every order, shared by reference.
            tableVm.Orders.Clear();
            foreach (var item in this.Orders)
            {
                tableVm.Orders.Add(item);
            }
            return tableVm;
        }
    }
}
