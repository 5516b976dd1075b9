/*
 * Entity mapped to TempOrderItemDescription: one extra description, and its unit price, attached
 * to a TempOrderItem. TempOrderItemId pairs with the TempOrderItem navigation by convention, while
 * DescriptionId, which is required, links to Description.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    [Table("TempOrderItemDescription")]
    public class TempOrderItemDescription
    {
        [Key]
        public int Id { get; set; }

        public int TempOrderItemId { get; set; }

        [Column("DESCRIPTION_ID")]
        public int DescriptionId { get; set; }

        /// <summary>
        /// Nullable, so a description may carry no price of its own.
        /// </summary>
        [Column("DESCRIPTION_PRICE_IN")]
        public int? UnitPrice { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public virtual TempOrderItem TempOrderItem { get; set; }

        public virtual Description Description { get; set; }
    }
}
