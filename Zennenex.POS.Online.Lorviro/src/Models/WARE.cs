/*
 * Sale item with name, int price, barcode, category, stock quantity, tax and discount settings,
 * status, display index and branch keys, linked to the menus, order lines, images, facture lines
 * and descriptions that refer to it. All five collections start empty, so related rows can be
 * attached to a new item before it is saved.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class WARE
    {
        public WARE()
        {
            this.OnlineMenus = new HashSet<OnlineMenu>();
            this.OnlineOrderDetails = new HashSet<OnlineOrderDetail>();
            this.WARE_IMAGES = new HashSet<WARE_IMAGES>();
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.WARE_DESCRIPTION = new HashSet<WARE_DESCRIPTION>();
        }

        public int WARE_ID { get; set; }
        public Nullable<int> GIVE_FOOD_PLACE_ID { get; set; }
        public string WARE_NAME_VC { get; set; }
        public Nullable<int> WARE_PRICE_IN { get; set; }
        public Nullable<bool> WARE_ACTIVE_BL { get; set; }
        public string WARE_DESCRIPTION_VC { get; set; }
        public string WARE_KEYBOARD_VC { get; set; }
        public Nullable<System.DateTime> WARE_TIMEDATE_DT { get; set; }
        public Nullable<int> WARE_SIZE_IN { get; set; }
        public Nullable<int> WARE_CATEGORY_ID { get; set; }
        public string WARE_BARCODE_VC { get; set; }
        /// <summary>
        /// Available quantity is a double, so stock can be fractional, while WARE_PRICE_IN is a
        /// whole int.
        /// </summary>
        public Nullable<double> WARE_AVAILABLE_QUANTITY_FL { get; set; }
        public Nullable<bool> WARE_USE_WARE_TRANSACTION_BL { get; set; }
        public Nullable<System.DateTime> WARE_LAST_MODIFIED_DATETIME_DC { get; set; }
        public Nullable<bool> WARE_IS_SPECIAL_OFFER_BL { get; set; }
        public string WARE_INGREDIENTS_VC { get; set; }
        public string WARE_NUTRITION_FACTS_VC { get; set; }
        /// <summary>
        /// WARE_SHOW_IN_SMENU_BL is one of the few non-nullable fields, so it is false on a new
        /// instance and is always stored.
        /// </summary>
        public bool WARE_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public Nullable<bool> WARE_PRINT_LABEL_BL { get; set; }
        /// <summary>
        /// The facture-tax flags and the tax percents on the item (TaxPercent and the three service
        /// percents) are separate columns, and nothing here makes one override the other, so both
        /// must be set consistently.
        /// </summary>
        public Nullable<bool> UseFactureTax { get; set; }
        public Nullable<int> TaxPercent { get; set; }
        public Nullable<bool> UseFactureServiceTax { get; set; }
        public Nullable<int> Service0TaxPercent { get; set; }
        public Nullable<int> Service1TaxPercent { get; set; }
        public Nullable<int> Service2TaxPercent { get; set; }
        public Nullable<int> DefaultDiscount { get; set; }
        /// <summary>
        /// This category discount percent is stored on each item, apart from DefaultDiscountPercent
        /// on WARE_CATEGORY, and nothing here keeps the two in step.
        /// </summary>
        public Nullable<int> DefaultWareCategoryDiscountPercent { get; set; }
        public Nullable<byte> WareStatus { get; set; }
        public string ExternalAccountingId { get; set; }
        public Nullable<int> WareIndex { get; set; }
        public byte[] RowRevision { get; set; }
        public Nullable<int> GarnonoId { get; set; }
    
        public virtual ICollection<OnlineMenu> OnlineMenus { get; set; }
        public virtual ICollection<OnlineOrderDetail> OnlineOrderDetails { get; set; }
        public virtual ICollection<WARE_IMAGES> WARE_IMAGES { get; set; }
        public virtual WARE_CATEGORY WARE_CATEGORY { get; set; }
        public virtual ICollection<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual ICollection<WARE_DESCRIPTION> WARE_DESCRIPTION { get; set; }
    }
}
