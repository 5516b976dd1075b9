/*
 * Describes a branch: its name, address text, call center and database settings, and a long list
 * of optional numeric accounting settings. It also has navigation properties to the records of
 * more than fifty types that belong to the branch. The class carries data only and has no logic.
 * The constructor gives every collection an empty set, while ControlCenterBranchConfigurations,
 * the only single reference, stays null until something assigns it.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
public class Branches
{
    /// <summary>
    /// Each new Branches object allocates all 54 sets, even when none of them is used. Starting
    /// them empty lets callers Add without a null check, and the public setters still let any set
    /// be swapped out or set to null later.
    /// </summary>
    public Branches()
    {
        this.BANK_POS = new HashSet<BANK_POS>();
        this.CallCenterFactureLogs = new HashSet<CallCenterFactureLogs>();
        this.CallCenterFactureStatuses = new HashSet<CallCenterFactureStatuses>();
        this.CallCenterMessages = new HashSet<CallCenterMessages>();
        this.COMPANY_CARD = new HashSet<COMPANY_CARD>();
        this.ControlCenterBranchExcludedWares = new HashSet<ControlCenterBranchExcludedWares>();
        this.ControlCenterBranchFoodCourtConfiguration = new HashSet<ControlCenterBranchFoodCourtConfiguration>();
        this.ControlCenterBranchItems = new HashSet<ControlCenterBranchItems>();
        this.ControlCenterBranchMenus = new HashSet<ControlCenterBranchMenus>();
        this.ControlCenterBranchRegions = new HashSet<ControlCenterBranchRegions>();
        this.ControlCenterBranchUserGroups = new HashSet<ControlCenterBranchUserGroups>();
        this.ControlCenterBranchUsers = new HashSet<ControlCenterBranchUsers>();
        this.ControlCenterCentralUsers = new HashSet<ControlCenterCentralUsers>();
        this.ControlCenterMessages = new HashSet<ControlCenterMessages>();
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
        this.GarnonoFood = new HashSet<GarnonoFood>();
        this.PURCHASE_FACTURE = new HashSet<PURCHASE_FACTURE>();
        this.PURCHASE_FACTURE_CONTAINER = new HashSet<PURCHASE_FACTURE_CONTAINER>();
        this.REGION = new HashSet<REGION>();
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
    /// This is free text that may be null, and nothing here checks that it holds a valid address.
    /// </summary>
    public string IpAddress { get; set; }
    public string Descriptions { get; set; }
    /// <summary>
    /// Because this is nullable, a branch can be marked true, false or left null. Code that tests
    /// it must decide what null means, for example by treating it as false with
    /// GetValueOrDefault().
    /// </summary>
    public Nullable<bool> IsCallCenterClient { get; set; }
    /// <summary>
    /// This byte array is null on a new instance, and the class neither fills it nor compares it.
    /// </summary>
    public byte[] RowRevision { get; set; }
    public string GarnonoDbName { get; set; }
    /// <summary>
    /// The optional ints from here down to Branch_ItemGROUPId have no navigation property in this
    /// class and each starts null. Nothing here checks that a value refers to an existing record.
    /// </summary>
    public Nullable<int> FiscalPeriod { get; set; }
    public Nullable<int> SalesCenter { get; set; }
    public Nullable<int> Customer { get; set; }
    /// <summary>
    /// Most settings from here on come in pairs of a main value and a floating one, such as
    /// SalesAccount and SalesFloatingAccount. Each pair is kept as two independent fields, and the
    /// class never requires both to be set.
    /// </summary>
    public Nullable<int> SalesAccount { get; set; }
    public Nullable<int> SalesFloatingAccount { get; set; }
    public Nullable<int> DeliveryAccount { get; set; }
    public Nullable<int> DeliveryFloatingAccount { get; set; }
    public Nullable<int> ServiceAccount { get; set; }
    public Nullable<int> ServiceFloatingAccount { get; set; }
    public Nullable<int> StockRoom { get; set; }
    public Nullable<int> CostCenterAccount { get; set; }
    public Nullable<int> CostCenterFloatingAccount { get; set; }
    /// <summary>
    /// This is an int, so only whole percentages fit: 12 can be stored but 12.5 cannot.
    /// RevenuePercentage below is a double instead.
    /// </summary>
    public Nullable<int> SalesPercentage { get; set; }
    public Nullable<int> RevenueAccount { get; set; }
    public Nullable<int> RevenueFloatingAccount { get; set; }
    /// <summary>
    /// This nullable double can hold fractional values such as 12.5, and nothing here limits it to
    /// the range 0 to 100.
    /// </summary>
    public Nullable<double> RevenuePercentage { get; set; }
    /// <summary>
    /// RevenueDebitFloatingAccount and RevenueCreditFloatingAccount are separate fields beside
    /// RevenueFloatingAccount, so setting one leaves the others unchanged.
    /// </summary>
    public Nullable<int> RevenueDebitFloatingAccount { get; set; }
    public Nullable<int> RevenueCreditFloatingAccount { get; set; }
    public Nullable<int> RevenueProjectAccount { get; set; }
    public Nullable<int> RoundingCostAccount { get; set; }
    public Nullable<int> RoundingCostFloatingAccount { get; set; }
    public Nullable<int> RoundingIncomeAccount { get; set; }
    public Nullable<int> RoundingIncomeFloatingAccount { get; set; }
    /// <summary>
    /// Despite its different naming style, this is one more optional int with no navigation
    /// property here.
    /// </summary>
    public Nullable<int> Branch_ItemGROUPId { get; set; }

    /// <summary>
    /// Every collection below starts as the empty set made in the constructor. Each set is
    /// independent, so adding a record to one does not add it to any other, even where two sets
    /// hold the same type.
    /// </summary>
    public virtual ICollection<BANK_POS> BANK_POS { get; set; }
    public virtual ICollection<CallCenterFactureLogs> CallCenterFactureLogs { get; set; }
    public virtual ICollection<CallCenterFactureStatuses> CallCenterFactureStatuses { get; set; }
    public virtual ICollection<CallCenterMessages> CallCenterMessages { get; set; }
    public virtual ICollection<COMPANY_CARD> COMPANY_CARD { get; set; }
    /// <summary>
    /// This is the only navigation property the constructor leaves null. Reading its members on a
    /// fresh instance throws NullReferenceException until it is assigned.
    /// </summary>
    public virtual ControlCenterBranchConfigurations ControlCenterBranchConfigurations { get; set; }
    public virtual ICollection<ControlCenterBranchExcludedWares> ControlCenterBranchExcludedWares { get; set; }
    public virtual ICollection<ControlCenterBranchFoodCourtConfiguration> ControlCenterBranchFoodCourtConfiguration { get; set; }
    public virtual ICollection<ControlCenterBranchItems> ControlCenterBranchItems { get; set; }
    public virtual ICollection<ControlCenterBranchMenus> ControlCenterBranchMenus { get; set; }
    public virtual ICollection<ControlCenterBranchRegions> ControlCenterBranchRegions { get; set; }
    public virtual ICollection<ControlCenterBranchUserGroups> ControlCenterBranchUserGroups { get; set; }
    public virtual ICollection<ControlCenterBranchUsers> ControlCenterBranchUsers { get; set; }
    public virtual ICollection<ControlCenterCentralUsers> ControlCenterCentralUsers { get; set; }
    public virtual ICollection<ControlCenterMessages> ControlCenterMessages { get; set; }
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
    /// <summary>
    /// OnlineOrder also appears as a collection on BANK_POS, and each class keeps its own set.
    /// Adding an order to a branch therefore does not add it to a BANK_POS.
    /// </summary>
    public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
    public virtual ICollection<GarnonoFood> GarnonoFood { get; set; }
    public virtual ICollection<PURCHASE_FACTURE> PURCHASE_FACTURE { get; set; }
    public virtual ICollection<PURCHASE_FACTURE_CONTAINER> PURCHASE_FACTURE_CONTAINER { get; set; }
    /// <summary>
    /// REGION and REGION1 both hold REGION records but are separate sets, so a region added to one
    /// does not appear in the other.
    /// </summary>
    public virtual ICollection<REGION> REGION { get; set; }
    public virtual ICollection<REGION> REGION1 { get; set; }
    public virtual ICollection<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
    public virtual ICollection<RETURN_PURCHASE_FACTURE_CONTAINER> RETURN_PURCHASE_FACTURE_CONTAINER { get; set; }
    /// <summary>
    /// TempOrder, TempOrderItem and TempOrderItemDescription are three separate sets. Adding an
    /// order here does not add its items to TempOrderItem.
    /// </summary>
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
