/*
 * Carries one item row of a cost facture as plain ids and a row number, with an integer primary
 * quantity, a fractional secondary quantity, an integer unit price and optional branch ids.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public  class CostFactureContainerItemDto
    {
        public int Id { get; set; }

        public int CostFactureId { get; set; }

        public int RowNumber { get; set; }

        public int InventoryId { get; set; }

        public int ItemId { get; set; }


        public int PrimaryQuantity { get; set; }


        public double SecondaryQuantity { get; set; }


        public int PrimaryUnitPrice { get; set; }

        public string Descriptions { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
    }
}
