using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// Row of the FACTURE_OUTPUT_ENTER_EXIT table: a driver going out or coming back, with the
    /// invoices taken along.
    /// </summary>
    [Table("FACTURE_OUTPUT_ENTER_EXIT")]
    public class DriverTraffic : IBaseEntity
    {
        public DriverTraffic()
        {
            // Starts empty rather than null, so invoice rows can be added before the traffic row
            // is saved.
            this.DriverTrafficFactures = new HashSet<DriverTrafficFacture>();
        }

        [Key]
        [Column("FACTURE_OUTPUT_ENTER_EXIT_ID")]
        public int Id { get; set; }
        /// <summary>
        /// Both keys are non-nullable, so each traffic row names exactly one driver and one traffic
        /// type.
        /// </summary>
        [Column("FACTURE_OUTPUT_ID")]
        public int DriverId { get; set; }
        [Column("ENTER_EXIT_TYPE_ID")]
        public int TrafficTypeId { get; set; }
        [Column("FACTURE_OUTPUT_ENTER_EXIT_DATETIME_DT")]
        public DateTime Date { get; set; }

        public virtual Driver Driver { get; set; }
        public virtual TrafficType TrafficType { get; set; }
        public virtual ICollection<DriverTrafficFacture> DriverTrafficFactures { get; set; }
    }
}
