/*
 * One item row of an item request, linked to the request by ItemRequestId and to an Item; the
 * requested, accepted and delivered quantities are doubles, kept alongside a whole-number unit
 * price.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class ItemRequestContainer
    {
        public int Id { get; set; }

        public int ItemRequestId { get; set; }

        public int ItemId { get; set; }

        public double RequestedQuantity { get; set; }

        public double AcceptedQuantity { get; set; }

        public double DeliveredQuantity { get; set; }

        public int UnitPrice { get; set; }

        public int RowNumber { get; set; }
        

        public virtual ItemRequest ItemRequest { get; set; }

        public virtual Item Item { get; set; }
    }
}
