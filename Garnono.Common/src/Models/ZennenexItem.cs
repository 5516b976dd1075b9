namespace Garnono.Common.Models
{
    /// <summary>
    /// Item mapped to the accounting package through GarnonoId, with its units and price.
    /// </summary>
    public class ZennenexItem : EntityBase
    {
        public int GarnonoId { get; set; }
        public bool IsActive { get; set; }

        public int PrimaryUnitId { get; set; }
        public int SecondaryUnitId { get; set; }
        public int UnitPrice { get; set; }
        public int PrimaryQuantity { get; set; }
    }
    public class GarnonoItem : EntityBase
    {
        public int Price { get; set; }
        public bool IsActive { get; set; }
    }
}
