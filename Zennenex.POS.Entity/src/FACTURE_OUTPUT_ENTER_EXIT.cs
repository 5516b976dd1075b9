/*
 * Records one event for a FACTURE_OUTPUT: the output id, an ENTER_EXIT_TYPE id and a time, all
 * required. Invoices tied to the event are linked through FACTURE_OUTPUT_ENTER_EXIT_FACTURE rows,
 * whose set the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FACTURE_OUTPUT_ENTER_EXIT
    {
        public FACTURE_OUTPUT_ENTER_EXIT()
        {
            this.FACTURE_OUTPUT_ENTER_EXIT_FACTURE = new HashSet<FACTURE_OUTPUT_ENTER_EXIT_FACTURE>();
        }
    
        public int FACTURE_OUTPUT_ENTER_EXIT_ID { get; set; }
        public int FACTURE_OUTPUT_ID { get; set; }
        public int ENTER_EXIT_TYPE_ID { get; set; }
        /// <summary>
        /// The DateTime is non-nullable, so an unset event time reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public System.DateTime FACTURE_OUTPUT_ENTER_EXIT_DATETIME_DT { get; set; }
    
        public virtual ENTER_EXIT_TYPE ENTER_EXIT_TYPE { get; set; }
        public virtual FACTURE_OUTPUT FACTURE_OUTPUT { get; set; }
        public virtual ICollection<FACTURE_OUTPUT_ENTER_EXIT_FACTURE> FACTURE_OUTPUT_ENTER_EXIT_FACTURE { get; set; }
    }
}
