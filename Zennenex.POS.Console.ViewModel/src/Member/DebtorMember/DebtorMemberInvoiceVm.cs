/*
 * Wraps an order for invoice display. It formats the order date as year/month/day in the Persian
 * calendar unless settings ask for the Gregorian one.
 */
using Zennenex.POS.SettingController.Business;
using System;
using System.Globalization;
using System.Windows;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.Member.DebtorMember
{
    public class DebtorMemberInvoiceVm : DependencyObject
    {
        /// <summary>
        /// The change callback is empty, so setting Order triggers nothing more. OrderDate is
        /// computed on each read and gets no change notification.
        /// </summary>
        public static readonly DependencyProperty OrderProperty = DependencyProperty.Register("Order", typeof(Order.OrderVm), typeof(DebtorMemberInvoiceVm), new PropertyMetadata(null, (d, e) =>
        {
        }));

        public Order.OrderVm Order
        {
            get { return (Order.OrderVm)GetValue(OrderProperty); }
            set { SetValue(OrderProperty, value); }
        }

        public string OrderDate
        {
            get
            {
                // The setting is read on every access. Order must be set first, or reading
                // OrderDate throws.
                if (!Services.CurrentSettings.ShowGregorianDate)
                {
                    var Time = new PersianCalendar();
                    // Parts are not zero-padded, so year 1402, month 3, day 5 becomes 1402/3/5.
                    return string.Format("{0}/{1}/{2}", Time.GetYear(this.Order.OrderDate), Time.GetMonth(this.Order.OrderDate), Time.GetDayOfMonth(this.Order.OrderDate));
                }
                return string.Format("{0}/{1}/{2}", this.Order.OrderDate.Year, this.Order.OrderDate.Month, this.Order.OrderDate.Day);
            }
        }
    }
}
