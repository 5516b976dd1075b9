/*
 * One numbered row of a purchase facture: an item, an inventory id, a quantity in two units, a
 * unit price, a row discount, and optional branch and tax fields.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class PurchaseFactureContainerDto
    {
        public int Id { get; set; }
        public int PurchaseFactureId { get; set; }
        public int RowNumber { get; set; }
        public int ItemId { get; set; }
        public int InventoryId { get; set; }
        public int PrimaryQuantity { get; set; }
        public double SecondaryQuantity { get; set; }
        public int PrimaryUnitPrice { get; set; }
        public int DiscountPrice { get; set; }
        public string Descriptions { get; set; }

      //#Feature1 : BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
      //#FeatureEnd1

      //#Feature2 : FactureTaxSystem;
        public int? ItemTax { get; set; }
      //#FeatureEnd2
    }
}
