/*
 * Plain entity for one line of a FACTURE: a ware or description with its quantity and unit prices,
 * plus tax, service-tax and discount figures kept both as percents and as prices. It has no
 * collections, only the FACTURE and WARE references, and it computes nothing from its fields.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class FACTURE_CONTAINER
    {
        public int FACTURE_CONTAINER_ID { get; set; }
        public Nullable<int> FACTURE_ID { get; set; }
        public Nullable<int> FACTURE_CONTAINER_ROW { get; set; }
        public Nullable<int> WARE_ID { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        /// <summary>
        /// Despite the _VC suffix the quantity is a nullable double, so a fractional quantity such
        /// as 1.5 fits.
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
        /// ServiceTaxPercent, TaxPercent and DiscountPercent are doubles while their prices are
        /// ints, so a percent like 9.5 fits but each price is a whole number.
        /// </summary>
        public Nullable<double> ServiceTaxPercent { get; set; }
        public Nullable<int> ServiceTaxPrice { get; set; }
        public Nullable<double> DiscountPercent { get; set; }
        public Nullable<int> DiscountPrice { get; set; }
        public Nullable<double> TaxPercent { get; set; }
        public Nullable<int> TaxPrice { get; set; }
        public Nullable<int> DiscountSourceTypeId { get; set; }
        public Nullable<int> DefaultDiscountPercent { get; set; }
        public Nullable<int> DefaultDiscountPrice { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPercent { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPrice { get; set; }
        public byte[] RowRevision { get; set; }
    
        public virtual FACTURE FACTURE { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
