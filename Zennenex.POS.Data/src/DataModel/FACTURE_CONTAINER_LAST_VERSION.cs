/*
 * Snapshot of one invoice line inside a FACTURE_LAST_VERSION, with the same quantity, price, tax
 * and discount columns as FACTURE_CONTAINER. Its description snapshots go in a collection that the
 * constructor starts empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE_CONTAINER_LAST_VERSION
    {
        public FACTURE_CONTAINER_LAST_VERSION()
        {
            this.FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION = new HashSet<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION>();
        }
        public int FACTURE_CONTAINER_LAST_VERSION_ID { get; set; }
        /// <summary>
        /// Required link to the owning snapshot. FACTURE_CONTAINER_ID and FACTURE_ID below are bare
        /// numbers with no navigation property here, so this class never loads the live line or
        /// invoice they name.
        /// </summary>
        public int FACTURE_LAST_VERSION_ID { get; set; }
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
        /// <summary>
        /// FACTURE_CONTAINER's branch ids, USE_PRICE2 flag, discount source and default discount
        /// columns have no counterpart here, so a snapshot cannot restore them.
        /// </summary>
        public Nullable<double> ServiceTaxPercent { get; set; }
        public Nullable<int> ServiceTaxPrice { get; set; }
        public Nullable<double> DiscountPercent { get; set; }
        public Nullable<int> DiscountPrice { get; set; }
        public Nullable<double> TaxPercent { get; set; }
        public Nullable<int> TaxPrice { get; set; }
    
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION> FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION { get; set; }
        public virtual FACTURE_LAST_VERSION FACTURE_LAST_VERSION { get; set; }
    }
}
