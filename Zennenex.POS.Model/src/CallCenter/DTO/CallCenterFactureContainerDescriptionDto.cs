namespace Zennenex.POS.Model.CallCenter.DTO
{
    /// <summary>
    /// A priced note of an order item, as sent to a branch.
    /// </summary>
    public class CallCenterFactureContainerDescriptionDto
    {
        public int Id { get; set; }
        public int CallCenterFactureContainerId { get; set; }
        public int DescriptionId { get; set; }
        public int UnitPrice { get; set; }
    }
}
