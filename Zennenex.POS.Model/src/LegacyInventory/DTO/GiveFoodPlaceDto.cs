/*
 * Describes a GiveFoodPlace record: a name, a printer name, an optional type id, a flag for
 * separating printer output by table categories, optional branch ids and a nullable
 * IsDefinedOnServer flag.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class GiveFoodPlaceDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PrinterName { get; set; }
        public int? GiveFoodPlaceTypeId { get; set; }
        public bool IsPrinterSeparatedByTableCategories { get; set; }

        //#Feature1 : BranchSystem
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        //#FeatureEnd1


        public bool? IsDefinedOnServer { get; set; }

    }
}
