/*
 * Models one branch: its name, network address, accounting settings and, through one collection
 * per related record type, the records that belong to it. The constructor creates every collection
 * empty, so a new Branches object can be filled without null checks. The accounting settings are
 * nullable, so each one can be left unset per branch. The item group is held only as an id, while
 * other related records are held in collections.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class Branches
    {
        /// <summary>
        /// Each collection gets a fresh HashSet, so none reads as null on a new object, though a
        /// later setter can still replace any of them, even with null. Element classes that do not
        /// override Equals, such as COMPANY_CARD and DESCRIPTION, are compared by reference. Adding
        /// the same object twice keeps one entry, while two distinct objects with equal ids are
        /// both kept.
        /// </summary>
        public Branches()
        {
            this.BANK_POS = new HashSet<BANK_POS>();
            this.COMPANY_CARD = new HashSet<COMPANY_CARD>();
            this.COST_FACTURE = new HashSet<COST_FACTURE>();
            this.COST_FACTURE_CONTAINER_ITEM = new HashSet<COST_FACTURE_CONTAINER_ITEM>();
            this.COST_FACTURE_CONTAINER_WARE = new HashSet<COST_FACTURE_CONTAINER_WARE>();
            this.DESCRIPTION = new HashSet<DESCRIPTION>();
            this.EXIT_ASSIGNMENT = new HashSet<EXIT_ASSIGNMENT>();
            this.EXIT_ASSIGNMENT_CONTAINER = new HashSet<EXIT_ASSIGNMENT_CONTAINER>();
            this.FACTURE = new HashSet<FACTURE>();
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.FACTURE_CONTAINER_DESCRIPTION = new HashSet<FACTURE_CONTAINER_DESCRIPTION>();
            this.FACTURE_INCHARGE = new HashSet<FACTURE_INCHARGE>();
            this.FACTURE_LAST_VERSION = new HashSet<FACTURE_LAST_VERSION>();
            this.FACTURE_OUTPUT = new HashSet<FACTURE_OUTPUT>();
            this.FACTURE_OUTPUT_KIND = new HashSet<FACTURE_OUTPUT_KIND>();
            this.GIVE_FOOD_PLACE = new HashSet<GIVE_FOOD_PLACE>();
            this.INVENTORY = new HashSet<INVENTORY>();
            this.ITEM = new HashSet<ITEM>();
            this.ITEM_CATEGORY = new HashSet<ITEM_CATEGORY>();
            this.MEMBER = new HashSet<MEMBER>();
            this.MEMBER_INTRODUCTION_METHOD = new HashSet<MEMBER_INTRODUCTION_METHOD>();
            this.MEMBER_KIND = new HashSet<MEMBER_KIND>();
            this.MENU = new HashSet<MENU>();
            this.MENU_CONTAINER = new HashSet<MENU_CONTAINER>();
            this.OnlineOrder = new HashSet<OnlineOrder>();
            this.GarnoNoFood = new HashSet<GarnoNoFood>();
            this.PURCHASE_FACTURE = new HashSet<PURCHASE_FACTURE>();
            this.PURCHASE_FACTURE_CONTAINER = new HashSet<PURCHASE_FACTURE_CONTAINER>();
            this.REGION = new HashSet<REGION>();
            // REGION and REGION1 are two separate sets of the same element type, and an entry
            // added to one does not appear in the other.
            this.REGION1 = new HashSet<REGION>();
            this.RETURN_PURCHASE_FACTURE = new HashSet<RETURN_PURCHASE_FACTURE>();
            this.RETURN_PURCHASE_FACTURE_CONTAINER = new HashSet<RETURN_PURCHASE_FACTURE_CONTAINER>();
            this.TempOrder = new HashSet<TempOrder>();
            this.TempOrderItem = new HashSet<TempOrderItem>();
            this.TempOrderItemDescription = new HashSet<TempOrderItemDescription>();
            this.UNITS = new HashSet<UNITS>();
            this.USER_GROUP = new HashSet<USER_GROUP>();
            this.USERS = new HashSet<USERS>();
            this.UTILIZABLE_EXIT_ASSIGNMENT = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT>();
            this.UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER>();
            this.WARE = new HashSet<WARE>();
            this.WARE_CATEGORY = new HashSet<WARE_CATEGORY>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This is stored as free text, and this class does not check its format.
        /// </summary>
        public string IpAddress { get; set; }
        public string Descriptions { get; set; }
        /// <summary>
        /// This has three states: true, false and null. A test written as IsCallCenterClient ==
        /// true treats null as false.
        /// </summary>
        public Nullable<bool> IsCallCenterClient { get; set; }
        /// <summary>
        /// This is kept as a raw byte array. The setter stores the reference it is given, so
        /// changing that array afterwards changes the value seen here.
        /// </summary>
        public byte[] RowRevision { get; set; }
        public string GarnonoDbName { get; set; }
        /// <summary>
        /// The settings from here down may be null, meaning not set for this branch. Read them
        /// through HasValue, or through GetValueOrDefault, which gives 0 when unset.
        /// </summary>
        public Nullable<int> FiscalPeriod { get; set; }
        public Nullable<int> SalesCenter { get; set; }
        public Nullable<int> Customer { get; set; }
        public Nullable<int> SalesAccount { get; set; }
        /// <summary>
        /// Most accounts come in pairs, such as SalesAccount with SalesFloatingAccount. Each half
        /// is set independently, and nothing here requires both.
        /// </summary>
        public Nullable<int> SalesFloatingAccount { get; set; }
        public Nullable<int> DeliveryAccount { get; set; }
        public Nullable<int> DeliveryFloatingAccount { get; set; }
        public Nullable<int> ServiceAccount { get; set; }
        public Nullable<int> ServiceFloatingAccount { get; set; }
        public Nullable<int> StockRoom { get; set; }
        public Nullable<int> CostCenterAccount { get; set; }
        public Nullable<int> CostCenterFloatingAccount { get; set; }
        /// <summary>
        /// This holds whole numbers only, unlike RevenuePercentage below, which is a double: 12.5
        /// fits there but would have to be rounded to be stored here.
        /// </summary>
        public Nullable<int> SalesPercentage { get; set; }
        public Nullable<int> RevenueAccount { get; set; }
        public Nullable<int> RevenueFloatingAccount { get; set; }
        public Nullable<double> RevenuePercentage { get; set; }
        /// <summary>
        /// Revenue has a debit and a credit floating account besides RevenueFloatingAccount, making
        /// three separate ids that are each set on their own.
        /// </summary>
        public Nullable<int> RevenueDebitFloatingAccount { get; set; }
        public Nullable<int> RevenueCreditFloatingAccount { get; set; }
        public Nullable<int> RevenueProjectAccount { get; set; }
        public Nullable<int> RoundingCostAccount { get; set; }
        public Nullable<int> RoundingCostFloatingAccount { get; set; }
        public Nullable<int> RoundingIncomeAccount { get; set; }
        public Nullable<int> RoundingIncomeFloatingAccount { get; set; }
        /// <summary>
        /// Only the id is kept, because Branches has no Branch_ItemGROUP reference. Getting the
        /// group means finding the Branch_ItemGROUP whose Id equals this value, and null means no
        /// group.
        /// </summary>
        public Nullable<int> Branch_ItemGROUPId { get; set; }
    
        /// <summary>
        /// The collections below are virtual, so a derived type may override their getters and
        /// setters. Some element types also point back to a branch through their own BranchId, such
        /// as COMPANY_CARD.BranchId, and nothing here keeps that id in step with membership in
        /// these sets.
        /// </summary>
        public virtual ICollection<BANK_POS> BANK_POS { get; set; }
        public virtual ICollection<COMPANY_CARD> COMPANY_CARD { get; set; }
        public virtual ICollection<COST_FACTURE> COST_FACTURE { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_ITEM> COST_FACTURE_CONTAINER_ITEM { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_WARE> COST_FACTURE_CONTAINER_WARE { get; set; }
        public virtual ICollection<DESCRIPTION> DESCRIPTION { get; set; }
        public virtual ICollection<EXIT_ASSIGNMENT> EXIT_ASSIGNMENT { get; set; }
        public virtual ICollection<EXIT_ASSIGNMENT_CONTAINER> EXIT_ASSIGNMENT_CONTAINER { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual ICollection<FACTURE_CONTAINER_DESCRIPTION> FACTURE_CONTAINER_DESCRIPTION { get; set; }
        public virtual ICollection<FACTURE_INCHARGE> FACTURE_INCHARGE { get; set; }
        public virtual ICollection<FACTURE_LAST_VERSION> FACTURE_LAST_VERSION { get; set; }
        public virtual ICollection<FACTURE_OUTPUT> FACTURE_OUTPUT { get; set; }
        public virtual ICollection<FACTURE_OUTPUT_KIND> FACTURE_OUTPUT_KIND { get; set; }
        public virtual ICollection<GIVE_FOOD_PLACE> GIVE_FOOD_PLACE { get; set; }
        public virtual ICollection<INVENTORY> INVENTORY { get; set; }
        public virtual ICollection<ITEM> ITEM { get; set; }
        public virtual ICollection<ITEM_CATEGORY> ITEM_CATEGORY { get; set; }
        public virtual ICollection<MEMBER> MEMBER { get; set; }
        public virtual ICollection<MEMBER_INTRODUCTION_METHOD> MEMBER_INTRODUCTION_METHOD { get; set; }
        public virtual ICollection<MEMBER_KIND> MEMBER_KIND { get; set; }
        public virtual ICollection<MENU> MENU { get; set; }
        public virtual ICollection<MENU_CONTAINER> MENU_CONTAINER { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
        public virtual ICollection<GarnoNoFood> GarnoNoFood { get; set; }
        public virtual ICollection<PURCHASE_FACTURE> PURCHASE_FACTURE { get; set; }
        public virtual ICollection<PURCHASE_FACTURE_CONTAINER> PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual ICollection<REGION> REGION { get; set; }
        public virtual ICollection<REGION> REGION1 { get; set; }
        public virtual ICollection<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
        public virtual ICollection<RETURN_PURCHASE_FACTURE_CONTAINER> RETURN_PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
        public virtual ICollection<TempOrderItem> TempOrderItem { get; set; }
        public virtual ICollection<TempOrderItemDescription> TempOrderItemDescription { get; set; }
        public virtual ICollection<UNITS> UNITS { get; set; }
        public virtual ICollection<USER_GROUP> USER_GROUP { get; set; }
        public virtual ICollection<USERS> USERS { get; set; }
        public virtual ICollection<UTILIZABLE_EXIT_ASSIGNMENT> UTILIZABLE_EXIT_ASSIGNMENT { get; set; }
        public virtual ICollection<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER> UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER { get; set; }
        public virtual ICollection<WARE> WARE { get; set; }
        public virtual ICollection<WARE_CATEGORY> WARE_CATEGORY { get; set; }
    }
}
