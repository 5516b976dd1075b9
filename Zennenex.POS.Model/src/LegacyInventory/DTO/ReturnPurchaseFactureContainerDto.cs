/*
 * One numbered row of a purchase return, tied to its header by ReturnPurchaseFactureId. It mirrors
 * the purchase row, except that InventoryId is nullable and there is no ItemTax.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ReturnPurchaseFactureContainerDto
    {
        public int Id { get; set; }
        public int ReturnPurchaseFactureId { get; set; }
        public int RowNumber { get; set; }
        public int ItemId { get; set; }
        public int? InventoryId { get; set; }
        public int PrimaryQuantity { get; set; }
        public double SecondaryQuantity { get; set; }
        /// <summary>
        /// Price and discount are whole integers with no fractional part.
        /// </summary>
        public int PrimaryUnitPrice { get; set; }
        public int DiscountPrice { get; set; }
        public string Descriptions { get; set; }

        //#Feature1 : BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1

    }
}
