/*
 * Garnono food entity that adds an integer price and an active flag.
 */
namespace Garnono.Core.Models
{
    public class GarnonoFood : EntityBase
    {
        public int Price { get; set; }
        public bool IsActive { get; set; }
    }
}
