namespace Zennenex.POS.Model.Delivery.DTO
{
    /// <summary>
    /// Region fields as sent between branch and control center.
    /// </summary>
    public class RegionDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? DeliveryPaymentPrice { get; set; }
        public int? DriverSharePrice { get; set; }
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
