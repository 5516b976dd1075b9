using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zennenex.POS.LORVIROComponents.CustomerMonitor;

namespace ConsoleParts.Tests
{
    public class CustomerMonitorTests
    {
        [Fact]
        public void OrderLinesAndTotalShowUntilTheOrderIsCleared()
        {
            using (var monitor = new frmCustomerMonitor())
            {
                var lines = monitor.Controls.OfType<ListView>().Single();
                var total = monitor.Controls.OfType<Label>().Single();
                monitor.StartOrder();
                // Pizza is 2 × (1200 + 300) = 3000, plus Cola 500, for 3500. The description shows
                // in parentheses after the name.
                monitor.AddOrderItem(new OrderItem { WareId = 1, WareName = "Pizza", Quantity = 2, UnitPrice = 1200, DescriptionsUnitPrice = 300, Descriptions = "Cheese" });
                monitor.AddOrderItem(new OrderItem { WareId = 2, WareName = "Cola", Quantity = 1, UnitPrice = 500 });
                Assert.Equal(2, lines.Items.Count);
                Assert.Equal("Pizza (Cheese)", lines.Items[0].Text);
                Assert.EndsWith("3,500", total.Text);
                // Ending the order must empty the lines and show a total of 0.
                monitor.EndOrder(true);
                Assert.Empty(lines.Items);
                Assert.EndsWith(" 0", total.Text);
            }
        }
    }
}
