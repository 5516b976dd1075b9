/*
 * Records one enter or exit event of a FACTURE_OUTPUT, typed by ENTER_EXIT_TYPE. It lists the
 * invoices linked to that event through join rows, which the constructor starts empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE_OUTPUT_ENTER_EXIT
    {
        public FACTURE_OUTPUT_ENTER_EXIT()
        {
            this.FACTURE_OUTPUT_ENTER_EXIT_FACTURE = new HashSet<FACTURE_OUTPUT_ENTER_EXIT_FACTURE>();
        }
    
        public int FACTURE_OUTPUT_ENTER_EXIT_ID { get; set; }
        public int FACTURE_OUTPUT_ID { get; set; }
        public int ENTER_EXIT_TYPE_ID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset time reads as DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime FACTURE_OUTPUT_ENTER_EXIT_DATETIME_DT { get; set; }
    
        public virtual ENTER_EXIT_TYPE ENTER_EXIT_TYPE { get; set; }
        public virtual FACTURE_OUTPUT FACTURE_OUTPUT { get; set; }
        public virtual ICollection<FACTURE_OUTPUT_ENTER_EXIT_FACTURE> FACTURE_OUTPUT_ENTER_EXIT_FACTURE { get; set; }
    }
}
