using System.Linq;
using Zennenex.POS.Model.Sales.Enums;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// One adjustable amount of the order's details panel (service, tax, delivery, discount, tip).
    /// </summary>
    public class PriceLineVm : System.ComponentModel.INotifyPropertyChanged
    {
        private int _value;
        public int Value { get { return _value; } set { _value = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Value))); } }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// The order's details panel: service and tax percents, delivery price, discount and tip as
    /// the cashier sets them, and the total the invoice business computes from them.
    /// </summary>
    public class OrderDetailsVm : System.ComponentModel.INotifyPropertyChanged
    {
        private readonly OrderVm _order;

        public OrderDetailsVm(OrderVm order)
        {
            _order = order;
        }

        public PriceLineVm ServicePrice { get; } = new PriceLineVm();
        public PriceLineVm TaxPrice { get; } = new PriceLineVm();
        public PriceLineVm DeliveryPrice { get; } = new PriceLineVm();
        public PriceLineVm DiscountPrice { get; } = new PriceLineVm();
        public PriceLineVm TipPrice { get; } = new PriceLineVm();

        public bool PackingService { get; set; }

        public ServiceType ServiceType { get; set; }

        private int _totalPayment;
        public int TotalPayment { get { return _totalPayment; } private set { _totalPayment = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(TotalPayment))); } }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void UpdateVmFromModel()
        {
            var model = _order.Model;
            ServicePrice.Value = model.ServiceTaxPercent.GetValueOrDefault();
            TaxPrice.Value = model.TaxPercent.GetValueOrDefault();
            DeliveryPrice.Value = model.DeliveryPaymentPrice.GetValueOrDefault();
            DiscountPrice.Value = model.DiscountPrice.GetValueOrDefault();
            TipPrice.Value = model.Tip.GetValueOrDefault();
            ServiceType = model.ServiceKind.GetValueOrDefault();
            PackingService = ServiceType == ServiceType.Packaging;
            TotalPayment = model.TotalPrice.GetValueOrDefault();
        }

        public void UpdateModelFromVm()
        {
            var model = _order.Model;
            model.ServiceTaxPercent = ServicePrice.Value;
            model.TaxPercent = TaxPrice.Value;
            model.DeliveryPaymentPrice = DeliveryPrice.Value;
            model.DiscountPrice = DiscountPrice.Value;
            model.Tip = TipPrice.Value;
        }

        /// <summary>
        /// Writes the items and amounts into the order's invoice and takes its total as Zennenex.POS's
        /// invoice business calculates it.
        /// </summary>
        public void UpdateTotalPayment()
        {
            _order.UpdateModelFromVm();
            var model = new BusinessLogic.Console.Invoice.Invoice().CalculateTotalPayment(_order.Model);
            TotalPayment = model.TotalPrice.GetValueOrDefault();
        }
    }
}
