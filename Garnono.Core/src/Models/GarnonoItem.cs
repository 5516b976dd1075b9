namespace Garnono.Core.Models
{
    /// <summary>
    /// Same shape as GarnonoFood, kept as a separate type.
    /// </summary>
    public class  GarnonoItem : EntityBase
    {
        public int Price { get; set; }
        public bool IsActive { get; set; }
    }
}
