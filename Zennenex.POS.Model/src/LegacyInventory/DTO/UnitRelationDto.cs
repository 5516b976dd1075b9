/*
 * Pairs a primary unit id and a secondary unit id with an integer Relation value.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class UnitRelationDto
    {
        public int Id { get; set; }
        public int PrimaryUnitId { get; set; }
        public int SecondaryUnitId { get; set; }
        public int Relation { get; set; }
    }
}
