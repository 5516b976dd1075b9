/*
 * Snapshot of one invoice line stored under a FACTURE_LAST_VERSION row. It repeats
 * FACTURE_CONTAINER's item, quantity, price and description columns but leaves out the tax,
 * discount and branch columns. FACTURE_LAST_VERSION_ID is required and goes with the
 * FACTURE_LAST_VERSION navigation. The constructor starts the description snapshot set empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FACTURE_CONTAINER_LAST_VERSION
    {
        public FACTURE_CONTAINER_LAST_VERSION()
        {
            this.FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION = new HashSet<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION>();
        }
    
        public int FACTURE_CONTAINER_LAST_VERSION_ID { get; set; }
        public int FACTURE_LAST_VERSION_ID { get; set; }
        /// <summary>
        /// FACTURE_CONTAINER_ID and FACTURE_ID are kept as bare nullable ids with no navigation, so
        /// reaching the live line or invoice needs a separate lookup.
        /// </summary>
        public Nullable<int> FACTURE_CONTAINER_ID { get; set; }
        public Nullable<int> FACTURE_ID { get; set; }
        public Nullable<int> FACTURE_CONTAINER_ROW { get; set; }
        public Nullable<int> WARE_ID { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        public Nullable<double> FACTURE_CONTAINER_WARE_QUANTITY_VC { get; set; }
        public Nullable<int> FACTURE_CONTAINER_WARE_PRICE_IN { get; set; }
        public Nullable<int> DESCRIPTION_ID { get; set; }
        public Nullable<int> FACTURE_CONTAINER_DESCRIPTION_PRICE_IN { get; set; }
        public string FACTURE_CONTAINER_DESCRIPTION_VC { get; set; }
        public byte[] RowRevision { get; set; }
    
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION> FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION { get; set; }
        public virtual FACTURE_LAST_VERSION FACTURE_LAST_VERSION { get; set; }
    }
}
