/*
 * Holds one ware with its name, price, category, barcode, stock quantity, tax and discount
 * settings, plus references to its branch, category and GIVE_FOOD_PLACE and to 19 collections of
 * related rows. The constructor fills every collection property with an empty HashSet, while the
 * three single references start null. Most settings are Nullable, so code reading them must treat
 * null as a third state apart from 0 or false; only WARE_ID and WARE_SHOW_IN_SMENU_BL default to 0
 * and false. No calculation happens here: how price, tax percents and discounts combine is decided
 * by the code that reads these values.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;

    public class WARE
    {
        /// <summary>
        /// Starting each set empty lets a new ware take related rows at once. Public setters still
        /// allow a caller to replace any set or set it to null later.
        /// </summary>
        public WARE()
        {
            this.CallCenterFactureContainers = new HashSet<CallCenterFactureContainers>();
            this.COST_FACTURE_CONTAINER_WARE = new HashSet<COST_FACTURE_CONTAINER_WARE>();
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.GroupDetail = new HashSet<GroupDetail>();
            this.KITCHEN_MONITOR_STEP = new HashSet<KITCHEN_MONITOR_STEP>();
            this.KITCHEN_MONITOR_STEP_DEPENDENCY = new HashSet<KITCHEN_MONITOR_STEP_DEPENDENCY>();
            this.MENU_CONTAINER = new HashSet<MENU_CONTAINER>();
            this.OnlineMenu = new HashSet<OnlineMenu>();
            this.OnlineOrderDetail = new HashSet<OnlineOrderDetail>();
            this.GarnonoFood = new HashSet<GarnonoFood>();
            this.TempFactureContainers = new HashSet<TempFactureContainers>();
            this.TempOrderItem = new HashSet<TempOrderItem>();
            this.WARE_DESCRIPTION = new HashSet<WARE_DESCRIPTION>();
            this.WARE_FORMULA_NEW = new HashSet<WARE_FORMULA_NEW>();
            this.WARE_IMAGES = new HashSet<WARE_IMAGES>();
            this.WARE_MIXED = new HashSet<WARE_MIXED>();
            this.WARE_RECEIPT_CONTAINER = new HashSet<WARE_RECEIPT_CONTAINER>();
            this.WARE_TRANSACTION = new HashSet<WARE_TRANSACTION>();
            this.WareGroupWares = new HashSet<WareGroupWares>();
        }
    
        public int WARE_ID { get; set; }
        public Nullable<int> GIVE_FOOD_PLACE_ID { get; set; }
        public string WARE_NAME_VC { get; set; }
        /// <summary>
        /// Price is an int?, so it holds whole units only, and a null price is distinct from a
        /// price of 0.
        /// </summary>
        public Nullable<int> WARE_PRICE_IN { get; set; }
        public Nullable<bool> WARE_ACTIVE_BL { get; set; }
        public string WARE_DESCRIPTION_VC { get; set; }
        public string WARE_KEYBOARD_VC { get; set; }
        public Nullable<System.DateTime> WARE_TIMEDATE_DT { get; set; }
        public Nullable<int> WARE_SIZE_IN { get; set; }
        public Nullable<int> WARE_CATEGORY_ID { get; set; }
        public string WARE_BARCODE_VC { get; set; }
        /// <summary>
        /// Unlike the int price, the available quantity is a double, so it can hold fractions such
        /// as 2.5; null means no quantity was stored.
        /// </summary>
        public Nullable<double> WARE_AVAILABLE_QUANTITY_FL { get; set; }
        public Nullable<bool> WARE_USE_WARE_TRANSACTION_BL { get; set; }
        public Nullable<System.DateTime> WARE_LAST_MODIFIED_DATETIME_DC { get; set; }
        public Nullable<bool> WARE_IS_SPECIAL_OFFER_BL { get; set; }
        public string WARE_INGREDIENTS_VC { get; set; }
        public string WARE_NUTRITION_FACTS_VC { get; set; }
        /// <summary>
        /// A non-nullable bool, so it reads false on a new instance, unlike the nullable flags
        /// around it.
        /// </summary>
        public bool WARE_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public Nullable<bool> WARE_PRINT_LABEL_BL { get; set; }
        public Nullable<bool> UseFactureTax { get; set; }
        /// <summary>
        /// Tax and service percents are whole numbers: a TaxPercent of 9 can be stored, but 9.5
        /// cannot. Nothing here bounds them to 0–100.
        /// </summary>
        public Nullable<int> TaxPercent { get; set; }
        public Nullable<bool> UseFactureServiceTax { get; set; }
        public Nullable<int> Service0TaxPercent { get; set; }
        public Nullable<int> Service1TaxPercent { get; set; }
        public Nullable<int> Service2TaxPercent { get; set; }
        /// <summary>
        /// WARE_CATEGORY carries its own DefaultDiscountPercent, and this class does nothing to
        /// keep it equal to these two values.
        /// </summary>
        public Nullable<int> DefaultDiscount { get; set; }
        public Nullable<int> DefaultWareCategoryDiscountPercent { get; set; }
        /// <summary>
        /// A byte?, so it holds a value from 0 to 255 or null; this class defines no meanings for
        /// the values.
        /// </summary>
        public Nullable<byte> WareStatus { get; set; }
        public string ExternalAccountingId { get; set; }
        public Nullable<int> WareIndex { get; set; }
        /// <summary>
        /// A byte array may be null, and == on two arrays compares references, so two revisions
        /// must be compared by their contents.
        /// </summary>
        public byte[] RowRevision { get; set; }
        public Nullable<int> GarnonoId { get; set; }
        /// <summary>
        /// Despite the name, this is a bool? with three states: true, false and null.
        /// </summary>
        public Nullable<bool> BarcodeType { get; set; }
        /// <summary>
        /// This class declares no ITEM reference, so turning this id into an item is up to the
        /// caller.
        /// </summary>
        public Nullable<int> ItemId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual System.Collections.Generic.ICollection<CallCenterFactureContainers> CallCenterFactureContainers { get; set; }
        public virtual System.Collections.Generic.ICollection<COST_FACTURE_CONTAINER_WARE> COST_FACTURE_CONTAINER_WARE { get; set; }
        public virtual System.Collections.Generic.ICollection<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual GIVE_FOOD_PLACE GIVE_FOOD_PLACE { get; set; }
        public virtual System.Collections.Generic.ICollection<GroupDetail> GroupDetail { get; set; }
        public virtual System.Collections.Generic.ICollection<KITCHEN_MONITOR_STEP> KITCHEN_MONITOR_STEP { get; set; }
        public virtual System.Collections.Generic.ICollection<KITCHEN_MONITOR_STEP_DEPENDENCY> KITCHEN_MONITOR_STEP_DEPENDENCY { get; set; }
        public virtual System.Collections.Generic.ICollection<MENU_CONTAINER> MENU_CONTAINER { get; set; }
        public virtual System.Collections.Generic.ICollection<OnlineMenu> OnlineMenu { get; set; }
        public virtual System.Collections.Generic.ICollection<OnlineOrderDetail> OnlineOrderDetail { get; set; }
        public virtual System.Collections.Generic.ICollection<GarnonoFood> GarnonoFood { get; set; }
        public virtual System.Collections.Generic.ICollection<TempFactureContainers> TempFactureContainers { get; set; }
        public virtual System.Collections.Generic.ICollection<TempOrderItem> TempOrderItem { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_DESCRIPTION> WARE_DESCRIPTION { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_FORMULA_NEW> WARE_FORMULA_NEW { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_IMAGES> WARE_IMAGES { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_MIXED> WARE_MIXED { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_RECEIPT_CONTAINER> WARE_RECEIPT_CONTAINER { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_TRANSACTION> WARE_TRANSACTION { get; set; }
        public virtual WARE_CATEGORY WARE_CATEGORY { get; set; }
        public virtual System.Collections.Generic.ICollection<WareGroupWares> WareGroupWares { get; set; }
    }
}
