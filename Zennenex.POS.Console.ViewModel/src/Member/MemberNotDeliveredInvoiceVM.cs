/*
 * Projects a not-yet-delivered invoice into bindable display values: creation time, elapsed
 * minutes in two forms, creator username and total price. Every value is fixed in the constructor
 * from the clock at that moment, and nothing here updates it later.
 */
using Zennenex.POS.Model.Sales.EntityModels;
using System;
using System.Collections.Generic;
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberNotDeliveredInvoiceVM : DependencyObject
    {

        #region ctor
        /// <summary>
        /// model must not be null. A missing Date makes CreatedOn the current time, so Period and
        /// Timer start at or near 0.
        /// </summary>
        public MemberNotDeliveredInvoiceVM(Facture model)
        {
            Model = model;
            CreatedOn = model.Date ?? DateTime.Now;
            Period = Math.Ceiling((DateTime.Now - CreatedOn).TotalMinutes);
            // With no user, CreatedBy stays empty.
            if (model.User != null)
                CreatedBy = model.User.Username;
            // Timer truncates the same elapsed minutes that Period rounds up: 2.7 minutes gives
            // Timer 2 and Period 3, while exactly 2.0 gives 2 for both. DateTime.Now is read again
            // here, so the two values can differ by the time between the reads.
            Timer = (int)(DateTime.Now - (model.Date ?? DateTime.Now)).TotalMinutes;
            // A null total gives 0.
            TotalFacturePrice = model.TotalPrice.GetValueOrDefault();
        }
        #endregion

        #region  Properties
        public static readonly DependencyProperty TotalFacturePriceProperty = DependencyProperty.Register("TotalFacturePrice", typeof(int), typeof(MemberNotDeliveredInvoiceVM), new PropertyMetadata(0));
        public int TotalFacturePrice
        {
            get { return (int)GetValue(TotalFacturePriceProperty); }
            set { SetValue(TotalFacturePriceProperty, value); }
        }


        public static readonly DependencyProperty CreatedOnProperty = DependencyProperty.Register("CreatedOn", typeof(DateTime), typeof(MemberNotDeliveredInvoiceVM), new PropertyMetadata(default(DateTime)));
        public DateTime CreatedOn
        {
            get { return (DateTime)GetValue(CreatedOnProperty); }
            set { SetValue(CreatedOnProperty, value); }
        }


        public static readonly DependencyProperty CreatedByProperty = DependencyProperty.Register("CreatedBy", typeof(string), typeof(MemberNotDeliveredInvoiceVM), new PropertyMetadata(""));
        public string CreatedBy
        {
            get { return (string)GetValue(CreatedByProperty); }
            set { SetValue(CreatedByProperty, value); }
        }


        public static readonly DependencyProperty TimerProperty = DependencyProperty.Register("Timer", typeof(int), typeof(MemberNotDeliveredInvoiceVM), new PropertyMetadata(0));
        public int Timer
        {
            get { return (int)GetValue(TimerProperty); }
            set { SetValue(TimerProperty, value); }
        }


        public static readonly DependencyProperty PeriodProperty = DependencyProperty.Register("Period", typeof(double), typeof(MemberNotDeliveredInvoiceVM), new PropertyMetadata((double)0));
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
