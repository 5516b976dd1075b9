using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// Row of the REGION table: a delivery area whose prices fill in an invoice's delivery and
    /// driver amounts.
    /// </summary>
    [Table("REGION")]
    public class Region : IBaseEntity, ICentralizableEntity, System.ICloneable
    {
        [Key]
        [Column("REGION_ID")]
        public int Id { get; set; }
        [Column("REGION_NAME_VC")]
        public string Name { get; set; }
        /// <summary>
        /// The names match Facture's DeliveryPaymentPrice and DriverSharePrice; null means no price
        /// is set for the region.
        /// </summary>
        [Column("REGION_MEMBER_PRICE_IN")]
        public int? DeliveryPaymentPrice { get; set; }
        [Column("REGION_FACTURE_OUTPUT_PRICE_IN")]
        public int? DriverSharePrice { get; set; }
        [Column("REGION_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        /// <summary>
        /// A shallow copy is enough here: Region holds only strings and nullable value types, so
        /// the copy shares nothing that can be changed in place.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone() as Region;
        }
    }
}
