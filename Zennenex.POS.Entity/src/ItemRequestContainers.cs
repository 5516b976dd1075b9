/*
 * One line of an item request. It holds requested, accepted and delivered quantities as
 * independent doubles, an int unit price and a row number. The class imposes no relation among the
 * quantities.
 */
namespace Zennenex.POS.Entity
{
    public partial class ItemRequestContainers
    {
        public int Id { get; set; }
        public int ItemRequestId { get; set; }
        public int ItemId { get; set; }
        public double RequestedQuantity { get; set; }
        public double AcceptedQuantity { get; set; }
        public double DeliveredQuantity { get; set; }
        public int UnitPrice { get; set; }
        public int RowNumber { get; set; }
    
        public virtual ITEM ITEM { get; set; }
        public virtual ItemRequests ItemRequests { get; set; }
    }
}
