using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// Row of the FACTURE_OUTPUT table: a driver, or a table in the saloon, that invoices go out to.
    /// </summary>
    [Table("FACTURE_OUTPUT")]
    public class Driver : IBaseEntity, ICentralizableEntity, System.ICloneable
    {
        [Key]
        [Column("FACTURE_OUTPUT_ID")]
        public int Id { get; set; }
        [Column("FACTURE_OUTPUT_KIND_ID")]
        public int? DriverCategoryId { get; set; }
        [Column("FACTURE_OUTPUT_NAME_VC")]
        public string Name { get; set; }
        [Column("FACTURE_OUTPUT_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
        [Column("FACTURE_OUTPUT_ACTIVE_BL")]
        public bool? IsActive { get; set; }
        [Column("ACCOUNT_ID")]
        public int? AccountId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        public int FactureOutputState { get; set; }
        public int TableShape { get; set; }
        public int TableLocationX { get; set; }
        public int TableLocationY { get; set; }

        [ForeignKey("DriverCategoryId")]
        public virtual DriverCategory DriverCategory { get; set; }

        /// <summary>
        /// The reservations this driver or table is booked for (RESERVATION_FACTURE_OUTPUT).
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Sales.EntityModels.Reservation> Reservations { get; set; }

        /// <summary>
        /// Shallow copy: DriverCategory is shared with the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as Driver;
        }
    }
}
