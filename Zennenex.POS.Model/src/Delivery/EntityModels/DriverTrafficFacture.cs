using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.Delivery.EntityModels
{
    /// <summary>
    /// Row of the FACTURE_OUTPUT_ENTER_EXIT_FACTURE table: one invoice of a driver traffic.
    /// </summary>
    [Table("FACTURE_OUTPUT_ENTER_EXIT_FACTURE")]
    public class DriverTrafficFacture : IBaseEntity
    {
        [Key]
        [Column("FACTURE_OUTPUT_ENTER_EXIT_FACTURE_ID")]
        public int Id { get; set; }
        /// <summary>
        /// A traffic can hold many invoices, one row each; both keys are required.
        /// </summary>
        [Column("FACTURE_OUTPUT_ENTER_EXIT_ID")]
        public int DriverTrafficId { get; set; }
        [Column("FACTURE_ID")]
        public int FactureId { get; set; }

        public virtual DriverTraffic DriverTraffic { get; set; }
    }
}
