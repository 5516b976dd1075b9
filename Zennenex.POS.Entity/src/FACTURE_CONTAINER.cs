/*
 * Holds one invoice line: a ware or menu item, its quantity and unit price, an optional
 * description and its price, and percent and price pairs for service tax, discount and tax.
 * FACTURE_ID and the FACTURE navigation tie the line to its invoice. The constructor starts the
 * FACTURE_CONTAINER_DESCRIPTION set empty so that descriptions can be attached to a new line at
 * once.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FACTURE_CONTAINER
    {
        public FACTURE_CONTAINER()
        {
            this.FACTURE_CONTAINER_DESCRIPTION = new HashSet<FACTURE_CONTAINER_DESCRIPTION>();
        }
    
        public int FACTURE_CONTAINER_ID { get; set; }
        public Nullable<int> FACTURE_ID { get; set; }
        public Nullable<int> FACTURE_CONTAINER_ROW { get; set; }
        public Nullable<int> WARE_ID { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        /// <summary>
        /// Despite the _VC ending the quantity is a nullable double, so fractional amounts such as
        /// 0.5 can be stored.
        /// </summary>
        public Nullable<double> FACTURE_CONTAINER_WARE_QUANTITY_VC { get; set; }
        public Nullable<int> FACTURE_CONTAINER_WARE_PRICE_IN { get; set; }
        public Nullable<int> DESCRIPTION_ID { get; set; }
        public Nullable<int> FACTURE_CONTAINER_DESCRIPTION_PRICE_IN { get; set; }
        public string FACTURE_CONTAINER_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> FACTURE_CONTAINER_USE_PRICE2_BL { get; set; }
        /// <summary>
        /// Each percent in this group is a double and each price is an int, so a price is stored as
        /// its own value next to the percent and is not recomputed by this class.
        /// </summary>
        public Nullable<double> ServiceTaxPercent { get; set; }
        public Nullable<int> ServiceTaxPrice { get; set; }
        public Nullable<double> DiscountPercent { get; set; }
        public Nullable<int> DiscountPrice { get; set; }
        public Nullable<double> TaxPercent { get; set; }
        public Nullable<int> TaxPrice { get; set; }
        public Nullable<int> DiscountSourceTypeId { get; set; }
        /// <summary>
        /// These default discount percents are ints, unlike DiscountPercent, so a value such as
        /// 12.5 cannot be held here without being rounded or truncated by the caller.
        /// </summary>
        public Nullable<int> DefaultDiscountPercent { get; set; }
        public Nullable<int> DefaultDiscountPrice { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPercent { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPrice { get; set; }
        public byte[] RowRevision { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual FACTURE FACTURE { get; set; }
        public virtual WARE WARE { get; set; }
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION> FACTURE_CONTAINER_DESCRIPTION { get; set; }
        public virtual MENU MENU { get; set; }
    }
}
