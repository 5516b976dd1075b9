/*
 * Represents one invoice line: FACTURE_ID and the FACTURE reference tie it to its invoice, and
 * WARE_ID or MENU_ID name the item sold. Prices, tax and discounts are stored per line. Its
 * description rows sit in the FACTURE_CONTAINER_DESCRIPTION collection, which the constructor
 * starts empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE_CONTAINER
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
        /// Quantity is a double while prices are ints. For example, 1.5 units at 2000 gives 3000.0,
        /// which must be rounded or cast back to int before it goes into a price field.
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
        /// These percents are doubles, but the Default... percents below are ints. A value such as
        /// 12.5 fits here, but a cast would cut it to 12 in DefaultDiscountPercent.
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
    
        public virtual Branches Branches { get; set; }
        public virtual FACTURE FACTURE { get; set; }
        public virtual WARE WARE { get; set; }
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION> FACTURE_CONTAINER_DESCRIPTION { get; set; }
        public virtual MENU MENU { get; set; }
    }
}
