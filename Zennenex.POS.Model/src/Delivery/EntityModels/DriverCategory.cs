using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// Row of the FACTURE_OUTPUT_KIND table: a group of drivers or of saloon tables.
    /// </summary>
    [Table("FACTURE_OUTPUT_KIND")]
    public class DriverCategory : IBaseEntity, ICentralizableEntity
    {
        public DriverCategory()
        {
            this.Drivers = new HashSet<Driver>();
        }

        [Key]
        [Column("FACTURE_OUTPUT_KIND_ID")]
        public int Id { get; set; }
        [Column("FACTURE_OUTPUT_KIND_NAME_VC")]
        public string Name { get; set; }
        [Column("FACTURE_OUTPUT_KIND_TYPE_ID")]
        public int? DriverCategoryTypeId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<Driver> Drivers { get; set; }
    }
}
