namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// One driver's delivery totals, as the GetFacture_Output_DeliveryInfo procedure returns them.
    /// </summary>
    public class CourierDeliveryInfo
    {
        public int DriverId { get; set; }
        public int InvoiceCount { get; set; }
        public int InvoiceTotalPrice { get; set; }
        public int DriverPrice { get; set; }
        public int DeliveryPrice { get; set; }
    }
}
