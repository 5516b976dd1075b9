/*
 * Mirrors a delivery Region for editing. The constructor copies the name and id into dependency
 * properties. It also copies the two nullable prices, treating a missing price as 0. Each price
 * lands both in a stored property and in a matching Custom property, so the two start out equal.
 * Value is a plain CLR property and not a dependency property. Clone builds a copy whose Model is
 * the result of the source Model's own Clone.
 */
using Zennenex.POS.Model.Delivery.EntityModels;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class RegionVm : DependencyObject, ICloneable
    {
        #region Model
        /// <summary>
        /// This is a public field, not a property. It stays null after the parameterless
        /// constructor, or when the other constructor gets null. In that state Clone throws.
        /// </summary>
        public Region Model;
        #endregion Model


        #region Costructores
        /// <summary>
        /// Leaves every dependency property at its registered default: 0 for the numbers, an empty
        /// name, and a null Model.
        /// </summary>
        public RegionVm() { }

        public RegionVm(Region model)
        {
            // A null model leaves the object just as the parameterless constructor would.
            if (model != null)
            {
                Model = model;
                RegionName = model.Name;
                RegionID = model.Id;
                // For example, a DeliveryPaymentPrice of 5000 sets Value, DeliveryPaymentPrice and
                // CustomDeliveryPrice to 5000. A null price sets all three to 0.
                Value = model.DeliveryPaymentPrice == null ? 0 : model.DeliveryPaymentPrice.Value;
                DeliveryPaymentPrice = model.DeliveryPaymentPrice == null ? 0 : model.DeliveryPaymentPrice.Value;
                CustomDeliveryPrice = model.DeliveryPaymentPrice == null ? 0 : model.DeliveryPaymentPrice.Value;
                // The driver share follows the same rule, filling DriverSharePrice and
                // CustomDriverSharePrice with the same value, or 0 when it is null.
                DriverSharePrice = model.DriverSharePrice == null ? 0 : model.DriverSharePrice.Value;
                CustomDriverSharePrice = model.DriverSharePrice == null ? 0 : model.DriverSharePrice.Value;
               
            }

        }
        #endregion Costructores

        #region Properties
        public static readonly DependencyProperty CustomDeliveryPriceProperty = DependencyProperty.Register("CustomDeliveryPrice", typeof(int), typeof(RegionVm), new PropertyMetadata(0));
        public int CustomDeliveryPrice
        {
            get { return (int)GetValue(CustomDeliveryPriceProperty); }
            set { SetValue(CustomDeliveryPriceProperty, value); }
        }

        public static readonly DependencyProperty CustomDriverSharePriceProperty = DependencyProperty.Register("CustomDriverSharePrice", typeof(int), typeof(RegionVm), new PropertyMetadata(0));
        public int CustomDriverSharePrice
        {
            get { return (int)GetValue(CustomDriverSharePriceProperty); }
            set { SetValue(CustomDriverSharePriceProperty, value); }
        }

        public static readonly DependencyProperty RegionIDProperty = DependencyProperty.Register("RegionID", typeof(int), typeof(RegionVm), new PropertyMetadata(0));
        public int RegionID
        {
            get { return (int)GetValue(RegionIDProperty); }
            set { SetValue(RegionIDProperty, value); }
        }

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.Register("RegionName", typeof(string), typeof(RegionVm), new PropertyMetadata(""));
        public string RegionName
        {
            get { return (string)GetValue(RegionNameProperty); }
            set { SetValue(RegionNameProperty, value); }
        }

        /// <summary>
        /// This is a plain auto property, so WPF bindings are not notified when it changes.
        /// </summary>
        public int Value { get; set; }

        public static readonly DependencyProperty DeliveryPaymentPriceProperty = DependencyProperty.Register("DeliveryPaymentPrice", typeof(int), typeof(RegionVm), new PropertyMetadata(0));
        public int DeliveryPaymentPrice
        {
            get { return (int)GetValue(DeliveryPaymentPriceProperty); }
            set { SetValue(DeliveryPaymentPriceProperty, value); }
        }

        public static readonly DependencyProperty DriverSharePriceProperty = DependencyProperty.Register("DriverSharePrice", typeof(int), typeof(RegionVm), new PropertyMetadata(0));
        public int DriverSharePrice
        {
            get { return (int)GetValue(DriverSharePriceProperty); }
            set { SetValue(DriverSharePriceProperty, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The copy carries Model, id, name, the two stored prices, CustomDeliveryPrice,
        /// CustomDriverSharePrice and Value. Model must not be null
        /// here, or the Clone call on it throws.
        /// </summary>
        public object Clone()
        {
            // The as cast means that if Model.Clone returns something other than a Region, the
            // copy gets a null Model instead of throwing.
            return new RegionVm()
            {
                Model = Model.Clone() as Region,
                RegionID = RegionID,
                RegionName = RegionName,
                DriverSharePrice = this.DriverSharePrice,
                DeliveryPaymentPrice = this.DeliveryPaymentPrice,
                CustomDeliveryPrice = this.CustomDeliveryPrice,
                CustomDriverSharePrice = this.CustomDriverSharePrice,
                Value = this.Value
            };
        }

        #endregion Methods
    }
}
