namespace Zennenex.POS.LORVIROComponents.CustomerMonitor
{
    /// <summary>
    /// One line of the order as the customer monitor shows it.
    /// </summary>
    public class OrderItem
    {
        public int WareId { get; set; }
        public string WareName { get; set; }
        public double Quantity { get; set; }
        public int UnitPrice { get; set; }
        public int DescriptionsUnitPrice { get; set; }
        public string Descriptions { get; set; }

        public double TotalPrice
        {
            get { return Quantity * (UnitPrice + DescriptionsUnitPrice); }
        }
    }
}
