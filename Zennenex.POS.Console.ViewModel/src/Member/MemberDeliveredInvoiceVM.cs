/*
 * Projects a delivered invoice into bindable display values: creation time, minutes elapsed since
 * then, the creator's username, delivery time, courier name and total price. Every value is
 * computed once in the constructor from the clock at that moment, so Period does not advance
 * afterwards. The source entity stays reachable through Model.
 */
using Zennenex.POS.Model.Sales.EntityModels;
using System;
using System.Collections.Generic;
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberDeliveredInvoiceVM : DependencyObject
    {

        #region ctor
        /// <summary>
        /// model must not be null, because its properties are read without a check.
        /// </summary>
        public MemberDeliveredInvoiceVM(Facture model)
        {
            Model = model;
            // A missing Date falls back to the current time, which makes Period 0.
            CreatedOn = model.Date ?? DateTime.Now;
            // Elapsed minutes are rounded up, so an invoice created 2.3 minutes ago gives 3. A
            // CreatedOn in the future gives zero or a negative value.
            Period = Math.Ceiling((DateTime.Now - CreatedOn).TotalMinutes);
            // Without a user or a driver, CreatedBy and CourierName keep their empty-string
            // defaults.
            if (model.User != null)
                CreatedBy = model.User.Username;
            // A missing DeliverDate is shown as the current time.
            DeliveredTime = model.DeliverDate ?? DateTime.Now;
            if (model.Driver != null)
                CourierName = model.Driver.Name;
            // A null total gives 0.
            TotalFacturePrice = model.TotalPrice.GetValueOrDefault();
        }

        #endregion

        #region  Properties
        public static readonly DependencyProperty TotalFacturePriceProperty = DependencyProperty.Register("TotalFacturePrice", typeof(int), typeof(MemberDeliveredInvoiceVM), new PropertyMetadata(0));
        public int TotalFacturePrice
        {
            get { return (int)GetValue(TotalFacturePriceProperty); }
            set { SetValue(TotalFacturePriceProperty, value); }
        }


        public static readonly DependencyProperty CreatedOnProperty = DependencyProperty.Register("CreatedOn", typeof(DateTime), typeof(MemberDeliveredInvoiceVM), new PropertyMetadata(default(DateTime)));
        public DateTime CreatedOn
        {
            get { return (DateTime)GetValue(CreatedOnProperty); }
            set { SetValue(CreatedOnProperty, value); }
        }


        public static readonly DependencyProperty CreatedByProperty = DependencyProperty.Register("CreatedBy", typeof(string), typeof(MemberDeliveredInvoiceVM), new PropertyMetadata(""));
        public string CreatedBy
        {
            get { return (string)GetValue(CreatedByProperty); }
            set { SetValue(CreatedByProperty, value); }
        }


        public static readonly DependencyProperty DeliveredTimeProperty = DependencyProperty.Register("DeliveredTime", typeof(DateTime), typeof(MemberDeliveredInvoiceVM), new PropertyMetadata(default(DateTime)));
        public DateTime DeliveredTime
        {
            get { return (DateTime)GetValue(DeliveredTimeProperty); }
            set { SetValue(DeliveredTimeProperty, value); }
        }


        public static readonly DependencyProperty CourierNameProperty = DependencyProperty.Register("CourierName", typeof(string), typeof(MemberDeliveredInvoiceVM), new PropertyMetadata(""));
        public string CourierName
        {
            get { return (string)GetValue(CourierNameProperty); }
            set { SetValue(CourierNameProperty, value); }
        }


        /// <summary>
        /// Registered as double because Math.Ceiling returns a double.
        /// </summary>
        public static readonly DependencyProperty PeriodProperty = DependencyProperty.Register("Period", typeof(double), typeof(MemberDeliveredInvoiceVM), new PropertyMetadata((double)0));
        public double Period
        {
            get { return (double)GetValue(PeriodProperty); }
            set { SetValue(PeriodProperty, value); }
        }
        /// <summary>
        /// This is a plain field, not a dependency property, so assigning it raises no change
        /// notification for bindings.
        /// </summary>
        public Facture Model;
        #endregion


    }
}
