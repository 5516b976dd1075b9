using Garnono.Core.Enums;

namespace Garnono.Core.Models
{
    /// <summary>
    /// The <see cref="ZennenexMerchandise"/> class
    /// is the base class for all merchandises of type foods or substances or ready to sell products.
    /// </summary>
    public abstract class ZennenexMerchandise : EntityBase
    {
        /// <summary>
        /// The unit every invoice line is given on import.
        /// </summary>
        public const int DefaultUnit = 1;
        /// <summary>
        /// Gets the Garnono's merchandise identifier.
        /// </summary>
        /// <value>
        /// The Garnono's merchandise identifier.
        /// </value>
        public int GarnonoId { get; set; }
        public abstract MerchandiseType MType { get; }
        public virtual int PrimaryUnitId { get; set; }
        public virtual int SecondaryUnitId { get; set; }
        public int UnitPrice { get; set; }
        public bool IsActive { get; set; }
    }
}
