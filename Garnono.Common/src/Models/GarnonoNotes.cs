/*
 * Two description records, each with a price and an active flag; the Zennenex one also stores a
 * GarnonoId.
 */
namespace Garnono.Common.Models
{
    public class ZennenexDescription : EntityBase
    {
        public int GarnonoId { get; set; }
        public int Price { get; set; }
        public bool IsActive { get; set; }
    }

    public class GarnonoDescription : EntityBase
    {
        public int Price { get; set; }
        public bool IsActive { get; set; }
    }
}
