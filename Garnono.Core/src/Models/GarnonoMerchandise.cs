/*
 * Merchandise entity that adds an active flag and an integer unit price.
 */
namespace Garnono.Core.Models
{
    public class GarnonoMerchandise : EntityBase
    {
        public bool IsActive { get; set; }
        public int UnitPrice { get; set; }
        
    }
}
