/*
 * Turns one online order detail line into bindable display values. The constructor stores the
 * model and its position, then fills every property once through UpdateVmFromModel. Each attached
 * description entry becomes an OnlineOrderDetailDescriptionVm in OrderItemTastes. Their names are
 * joined with the model's own text into Description, and the caller's index is stored unchanged as
 * OrderItemIndex.
 */
using Zennenex.POS.Online.Lorviro.Models;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Order.OnlineOrder
{
    public class OnlineOrderItemVm : DependencyObject
    {
        #region member

        private OnlineOrderDetail _model;
        /// <summary>
        /// Position supplied by the caller; it is copied into OrderItemIndex at the end of
        /// UpdateVmFromModel.
        /// </summary>
        private int _index;

        #endregion member

        #region constructor

        /// <summary>
        /// Nothing is validated here: a null model throws inside UpdateVmFromModel.
        /// </summary>
        public OnlineOrderItemVm(OnlineOrderDetail model, int index)
        {
            _model = model;
            _index = index;
            UpdateVmFromModel();
        }

        #endregion constructor

        #region dependency property

        /// <summary>
        /// Holds the detail's Id; OnlineOrderVm compares it to skip detail rows it has already
        /// wrapped.
        /// </summary>
        public static readonly DependencyProperty OnlineOrderItemIdProperty =
            DependencyProperty.Register(nameof(OnlineOrderItemId), typeof(int), typeof(OnlineOrderItemVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register(nameof(Amount), typeof(int), typeof(OnlineOrderItemVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty PriceProperty =
            DependencyProperty.Register(nameof(Price), typeof(int), typeof(OnlineOrderItemVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty OrderItemIndexProperty =
            DependencyProperty.Register(nameof(OrderItemIndex), typeof(int), typeof(OnlineOrderItemVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register(nameof(Name), typeof(string), typeof(OnlineOrderItemVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(OnlineOrderItemVm),
                new PropertyMetadata(""));

        #endregion dependency property

        #region property

        /// <summary>
        /// Filled only by UpdateVmFromModel, which only the constructor calls. OrderItemTastes
        /// returns this same instance and has no setter.
        /// </summary>
        private ObservableCollection<OnlineOrderDetailDescriptionVm> _orderItemTastes =
           new ObservableCollection<OnlineOrderDetailDescriptionVm>();

        public int OnlineOrderItemId
        {
            get { return (int)GetValue(OnlineOrderItemIdProperty); }
            set { SetValue(OnlineOrderItemIdProperty, value); }
        }

        public int Amount
        {
            get { return (int)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        public int Price
        {
            get { return (int)GetValue(PriceProperty); }
            set { SetValue(PriceProperty, value); }
        }

        public int OrderItemIndex
        {
            get { return (int)GetValue(OrderItemIndexProperty); }
            set { SetValue(OrderItemIndexProperty, value); }
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public ObservableCollection<OnlineOrderDetailDescriptionVm> OrderItemTastes
        {
            get { return _orderItemTastes; }
        }

        #endregion property

        #region method

        private void UpdateVmFromModel()
        {
            OnlineOrderItemId = _model.Id;
            // A null price or quantity becomes 0.
            Price = _model.Price.HasValue ? _model.Price.Value : 0; ;
            Amount = _model.Quantity.HasValue ? _model.Quantity.Value : 0;
            // Reads through the nested WARE entity, so a detail without one throws here.
            Name = _model.WARE.WARE_NAME_VC;

            // The wrappers keep the model's order of description entries.
            foreach (var orderItemTaste in _model.OnlineOrderDetailDescriptions)
            {
                var vm =
                    new OnlineOrderDetailDescriptionVm(orderItemTaste);
                _orderItemTastes.Add(vm);
            }

            // Aggregate throws on an empty sequence, so the join runs only when at least one taste
            // exists. With none, Description keeps its empty default.
            if (OrderItemTastes.Count != 0)
                Description = OrderItemTastes.Select(s => s.Name)
                   .Aggregate((s, j) => s + "," + j);
            // The model text is appended with no separator. Tastes A and B with text C give
            // "A,BC", and with no tastes Description is just C.
            if (!string.IsNullOrEmpty(_model.Description)) Description += _model.Description;
            OrderItemIndex = _index;
        }

        #endregion method
    }
}
