/*
 * Carries one ware row of a cost facture, tying a ware and a menu to it with a row number, a
 * fractional quantity, an integer price and optional branch ids.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public  class CostFactureContainerWareDto
    {
        public int Id { get; set; }

        public int CostFactureId { get; set; }

        public int RowNumber { get; set; }

        public int WareId { get; set; }

        public int MenuId { get; set; }

        public double Quantity { get; set; }

        public int Price { get; set; }

        public string Descriptions { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
    }
}
