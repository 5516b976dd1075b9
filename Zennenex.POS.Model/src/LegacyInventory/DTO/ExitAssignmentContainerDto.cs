/*
 * One numbered row of an exit assignment, tied to its header by ExitAssignmentId. It gives an item
 * and its quantity as an integer primary amount plus a fractional secondary amount, with optional
 * branch ids.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ExitAssignmentContainerDto
    {
        public int Id { get; set; }
        public int ExitAssignmentId { get; set; }
        public int RowNumber { get; set; }
        public int ItemId { get; set; }
        public int PrimaryQuantity { get; set; }
        public double SecondaryQuantity { get; set; }
        public string Descriptions { get; set; }

        //#Feature1: BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1
    }
}
