/*
 * Holds one line of a TempOrder: row number, ware and menu ids, quantity and price, an optional
 * description, per-line service tax, discount and tax values, default discount figures and a row
 * revision. Its TempOrderItemDescription entries sit in a collection that the constructor starts
 * empty. Every scalar field except Id is nullable, and nothing here computes one value from
 * another.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class TempOrderItem
    {
        public TempOrderItem()
        {
            this.TempOrderItemDescription = new HashSet<TempOrderItemDescription>();
        }

        public int Id { get; set; }
        public Nullable<int> TempOrderId { get; set; }
        public Nullable<int> FACTURE_CONTAINER_ROW { get; set; }
        public Nullable<int> WARE_ID { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        public Nullable<double> FACTURE_CONTAINER_WARE_QUANTITY_VC { get; set; }
        public Nullable<int> FACTURE_CONTAINER_WARE_PRICE_IN { get; set; }
        public Nullable<int> DESCRIPTION_ID { get; set; }
        public Nullable<int> FACTURE_CONTAINER_DESCRIPTION_PRICE_IN { get; set; }
        public string FACTURE_CONTAINER_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> FACTURE_CONTAINER_USE_PRICE2_BL { get; set; }
        /// <summary>
        /// Percents are Nullable&lt;double&gt; while prices are Nullable&lt;int&gt;, so a percent
        /// such as 12.5 can be stored but its price must be rounded by whoever computes it. For
        /// example, 12.5% of 1002 is 125.25, which must become a whole number.
        /// </summary>
        public Nullable<double> ServiceTaxPercent { get; set; }
        public Nullable<int> ServiceTaxPrice { get; set; }
        public Nullable<double> DiscountPercent { get; set; }
        public Nullable<int> DiscountPrice { get; set; }
        public Nullable<double> TaxPercent { get; set; }
        public Nullable<int> TaxPrice { get; set; }
        public Nullable<int> DiscountSourceTypeId { get; set; }
        /// <summary>
        /// Unlike DiscountPercent, the default discount percents are ints, so they hold only whole
        /// percents.
        /// </summary>
        public Nullable<int> DefaultDiscountPercent { get; set; }
        public Nullable<int> DefaultDiscountPrice { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPercent { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPrice { get; set; }
        public byte[] RowRevision { get; set; }

        public virtual Branches Branches { get; set; }
        public virtual MENU MENU { get; set; }
        public virtual TempOrder TempOrder { get; set; }
        public virtual WARE WARE { get; set; }
        public virtual ICollection<TempOrderItemDescription> TempOrderItemDescription { get; set; }
    }
}
