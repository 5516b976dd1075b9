/*
 * One row of an item request, tied to its header by ItemRequestId. It tracks the requested,
 * accepted and delivered quantities as separate doubles, with an integer unit price.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ItemRequestContainerDto
    {
        public int Id { get; set; }
        public int ItemRequestId { get; set; }
        public int ItemId { get; set; }
        public double RequestedQuantity { get; set; }
        public double AcceptedQuantity { get; set; }
        public double DeliveredQuantity { get; set; }
        public int UnitPrice { get; set; }
        public int RowNumber { get; set; }
    }
}
