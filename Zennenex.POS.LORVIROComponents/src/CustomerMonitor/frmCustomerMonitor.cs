using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.LORVIROComponents.CustomerMonitor
{
    /// <summary>
    /// The display facing the customer: the lines of the order being taken and its total.
    /// StartOrder clears it for a new order; EndOrder keeps the finished order on screen for
    /// CustomerMonitorHideOrderInterval seconds, EndOrder(true) clears it at once.
    /// </summary>
    public class frmCustomerMonitor : Form
    {
        private readonly ListView listViewItems = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Font = new Font("Tahoma", 14F) };
        private readonly Label labelTotal = new Label { Dock = DockStyle.Bottom, Height = 50, Font = new Font("Tahoma", 20F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
        private readonly Timer timerHideOrder = new Timer();

        public frmCustomerMonitor()
        {
            Text = CurrentSettings.RestaurantName;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            ClientSize = new Size(800, 600);
            listViewItems.Columns.Add("کالا", 300);
            listViewItems.Columns.Add("تعداد", 100);
            listViewItems.Columns.Add("فی", 150);
            listViewItems.Columns.Add("مبلغ", 150);
            Controls.Add(listViewItems);
            Controls.Add(labelTotal);
            // ClearOrder stops the timer, so each EndOrder clears the screen at most once.
            timerHideOrder.Tick += (s, e) => ClearOrder();
            ClearOrder();
        }

        public void StartOrder()
        {
            ClearOrder();
        }

        public void EndOrder(bool immediately = false)
        {
            // An interval of 0 or less means no hold; the order is cleared at once.
            if (immediately || CurrentSettings.CustomerMonitorHideOrderInterval <= 0)
            {
                ClearOrder();
                return;
            }
            // The setting is in seconds and Interval takes milliseconds; for example, 5 becomes
            // 5000.
            timerHideOrder.Interval = CurrentSettings.CustomerMonitorHideOrderInterval * 1000;
            timerHideOrder.Start();
        }

        public void AddOrderItem(OrderItem orderItem)
        {
            // A new item during the hold cancels the pending clear, so the next order is not
            // wiped.
            timerHideOrder.Stop();
            string name = string.IsNullOrEmpty(orderItem.Descriptions) ? orderItem.WareName : orderItem.WareName + " (" + orderItem.Descriptions + ")";
            listViewItems.Items.Add(new ListViewItem(new[]
            {
                name,
                orderItem.Quantity.ToString(),
                CurrentSettings.getCommaDelimitedString((orderItem.UnitPrice + orderItem.DescriptionsUnitPrice).ToString()),
                CurrentSettings.getCommaDelimitedString(((long)orderItem.TotalPrice).ToString())
            }) { Tag = orderItem });
            ShowTotal();
        }

        private double TotalPrice
        {
            // The total is summed from each row's Tag, so every row must carry an OrderItem. With
            // no rows it is 0.
            get { return listViewItems.Items.Cast<ListViewItem>().Sum(i => ((OrderItem)i.Tag).TotalPrice); }
        }

        private void ClearOrder()
        {
            timerHideOrder.Stop();
            listViewItems.Items.Clear();
            ShowTotal();
        }

        private void ShowTotal()
        {
            labelTotal.Text = "جمع کل: " + CurrentSettings.getCommaDelimitedString(((long)TotalPrice).ToString());
        }
    }
}
