/*
 * Exposes an Entity Framework 6 context over a point-of-sale database whose model is defined by
 * compiled metadata resources rather than by code-first conventions. GetConnectionString builds an
 * entity connection string that points at those resources and wraps the SQL Server connection
 * string from ConnectionUtility. The two constructors pass a connection string, or nothing, to
 * BaseDbContext. Both save overrides clear the inherited LoggingData flag before delegating to the
 * base save. The many DbSet properties each expose one entity set of that model for querying and
 * change tracking.
 */
using System.Threading.Tasks;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using Zennenex.POS.Data.DataModel;
using Zennenex.POS.Entity;
using System.Data.EntityClient;
using Zennenex.Utility;
namespace Zennenex.POS.Data.Context
{
    /// <summary>
    /// Derives from BaseDbContext rather than directly from DbContext, so construction, saving and
    /// the LoggingData flag all pass through that base class. This class itself only adds the
    /// connection-string helper, the flag reset on save and the entity sets.
    /// </summary>
    public class ZennenexDbContext : BaseDbContext
    {

        /// <summary>
        /// The string goes to BaseDbContext unchanged. If the string that reaches EF is a plain SQL
        /// Server string rather than an entity string like the one GetConnectionString returns, EF
        /// tries to build a code-first model, OnModelCreating runs, and the context fails on first
        /// use.
        /// </summary>
        public ZennenexDbContext(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Builds the entity connection string that the database-first model needs. It has three
        /// parts: the metadata resource locations, the ADO.NET provider name, and the inner SQL
        /// Server connection string. It reads ConnectionUtility.ConnectionString on every call, so
        /// a change to that value shows up in the next string built.
        /// </summary>
        public static string GetConnectionString()
        {
            var connStringBuilder = new EntityConnectionStringBuilder();
            connStringBuilder.Metadata = "res://*/DataModel.ZennenexDataModelNew.csdl|res://*/DataModel.ZennenexDataModelNew.ssdl|res://*/DataModel.ZennenexDataModelNew.msl";
            // Names the SQL Server ADO.NET provider. It has to match the provider the storage
            // model was built for, or the ssdl will not load against it.
            connStringBuilder.Provider = "System.Data.SqlClient";
            // The builder stores the SQL Server string as the provider connection string part and
            // quotes it as needed when the whole string is produced. The result has the form
            // metadata=...;provider=System.Data.SqlClient;provider connection string="...".
            connStringBuilder.ProviderConnectionString = ConnectionUtility.ConnectionString;
            // Returns the composed string. It is meant for the string-taking constructor, so that
            // the context opens against the embedded model rather than falling into code-first
            // model building.
            return connStringBuilder.ConnectionString;
        }

        /// <summary>
        /// Sets LoggingData to false before the base save runs. After any synchronous save through
        /// this context, the flag stays false until something sets it again. The return value is
        /// the base result, normally the number of state entries written.
        /// </summary>
        public override int SaveChanges()
        {
            // The reset happens before base.SaveChanges is called, so any base-class logic that
            // reads the flag during the save already sees false. The flag is also false if the
            // save throws.
            LoggingData = false;
            return base.SaveChanges();
        }

        /// <summary>
        /// Only the parameterless async overload is overridden here. A caller who uses
        /// SaveChangesAsync with a CancellationToken does not go through this method, so the flag
        /// is not reset on that path by this class.
        /// </summary>
        public override Task<int> SaveChangesAsync()
        {
            // The flag is cleared synchronously, before the task is created, not when the
            // asynchronous save finishes. Code that runs while the task is pending already sees
            // false.
            LoggingData = false;
            return base.SaveChangesAsync();
        }
        /// <summary>
        /// Supplies no connection string of its own, so the connection comes entirely from
        /// BaseDbContext's parameterless constructor. Nothing shown in this class calls
        /// GetConnectionString for this path.
        /// </summary>
        public ZennenexDbContext()
        {
        }

        /// <summary>
        /// The model comes entirely from the metadata resources named in GetConnectionString.
        /// Throwing here makes any attempt to build the model by code-first conventions fail at
        /// once instead of producing a different schema. Fluent configuration added in this method
        /// would never take effect, because the exception is thrown before it runs.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// Each property exposes one entity set of the model. EF6 finds public DbSet properties
        /// that have setters and assigns them when the context is constructed, so on a new context
        /// they are not null. They are virtual so a test double can override them. Every entity
        /// type listed here must also exist in the metadata resources; a set whose type is missing
        /// from the model fails on first use.
        /// </summary>
        public virtual DbSet<ACCOUNT> ACCOUNT { get; set; }
        public virtual DbSet<ACCOUNT_TYPE> ACCOUNT_TYPE { get; set; }
        public virtual DbSet<ACCOUNTING_BILL> ACCOUNTING_BILL { get; set; }
        public virtual DbSet<ARTICLE> ARTICLE { get; set; }
        public virtual DbSet<BANK_POS> BANK_POS { get; set; }
        public virtual DbSet<BankPosTransactions> BankPosTransactions { get; set; }
        public virtual DbSet<BankPosTypes> BankPosTypes { get; set; }
        public virtual DbSet<BistPayBill> BistPayBill { get; set; }
        public virtual DbSet<Branch_ItemGROUP> Branch_ItemGROUP { get; set; }
        public virtual DbSet<Branch_ItemGROUP_Item> Branch_ItemGROUP_Item { get; set; }
        public virtual DbSet<Branches> Branches { get; set; }
        public virtual DbSet<CallerIdDevices> CallerIdDevices { get; set; }
        public virtual DbSet<CHECK_STATUS> CHECK_STATUS { get; set; }
        public virtual DbSet<COMPANY_CARD> COMPANY_CARD { get; set; }
        public virtual DbSet<ConnectedDevice> ConnectedDevice { get; set; }
        public virtual DbSet<ConsoleAction> ConsoleAction { get; set; }
        public virtual DbSet<ConsoleDefaultAction> ConsoleDefaultAction { get; set; }
        public virtual DbSet<ConsoleDefaultActionStep> ConsoleDefaultActionStep { get; set; }
        public virtual DbSet<COST_FACTURE> COST_FACTURE { get; set; }
        public virtual DbSet<COST_FACTURE_CONTAINER_ITEM> COST_FACTURE_CONTAINER_ITEM { get; set; }
        public virtual DbSet<COST_FACTURE_CONTAINER_WARE> COST_FACTURE_CONTAINER_WARE { get; set; }
        public virtual DbSet<CREDIT_CARD> CREDIT_CARD { get; set; }
        public virtual DbSet<CREDIT_CARD_TRANSACTION> CREDIT_CARD_TRANSACTION { get; set; }
        public virtual DbSet<CULTURE_SETTINGS> CULTURE_SETTINGS { get; set; }
        public virtual DbSet<CULTURE_WORDS> CULTURE_WORDS { get; set; }
        public virtual DbSet<CURRENCY> CURRENCY { get; set; }
        public virtual DbSet<CustomerClubMessage> CustomerClubMessage { get; set; }
        public virtual DbSet<DESCRIPTION> DESCRIPTION { get; set; }
        public virtual DbSet<DESCRIPTION_FORMULA> DESCRIPTION_FORMULA { get; set; }
        public virtual DbSet<DISCOUNT_CARD> DISCOUNT_CARD { get; set; }
        public virtual DbSet<DISCOUNT_CARD_TYPE> DISCOUNT_CARD_TYPE { get; set; }
        public virtual DbSet<DISCOUNT_CARD_TYPE_TIMES> DISCOUNT_CARD_TYPE_TIMES { get; set; }
        public virtual DbSet<DISCOUNT_CARD_USAGE> DISCOUNT_CARD_USAGE { get; set; }
        public virtual DbSet<DiscountDetail> DiscountDetail { get; set; }
        public virtual DbSet<DiscountGroupAllWaresDiscounts> DiscountGroupAllWaresDiscounts { get; set; }
        public virtual DbSet<DiscountGroupAllWaresMemberShares> DiscountGroupAllWaresMemberShares { get; set; }
        public virtual DbSet<DiscountGroupAllWaresUsageDetails> DiscountGroupAllWaresUsageDetails { get; set; }
        public virtual DbSet<DiscountGroupDiscountTypes> DiscountGroupDiscountTypes { get; set; }
        public virtual DbSet<DiscountGroups> DiscountGroups { get; set; }
        public virtual DbSet<DiscountGroupUsages> DiscountGroupUsages { get; set; }
        public virtual DbSet<DiscountGroupWareCategoryDiscounts> DiscountGroupWareCategoryDiscounts { get; set; }
        public virtual DbSet<DiscountGroupWareCategoryMemberShares> DiscountGroupWareCategoryMemberShares { get; set; }
        public virtual DbSet<DiscountGroupWareCategoryUsageDetails> DiscountGroupWareCategoryUsageDetails { get; set; }
        public virtual DbSet<DiscountGroupWareGroupDiscounts> DiscountGroupWareGroupDiscounts { get; set; }
        public virtual DbSet<DiscountGroupWareGroupMemberShares> DiscountGroupWareGroupMemberShares { get; set; }
        public virtual DbSet<DiscountGroupWareGroupUsageDetails> DiscountGroupWareGroupUsageDetails { get; set; }
        public virtual DbSet<DiscountMaster> DiscountMaster { get; set; }
        public virtual DbSet<DiscountSourceTypes> DiscountSourceTypes { get; set; }
        public virtual DbSet<dtproperties> dtproperties { get; set; }
        public virtual DbSet<ENTER_EXIT_TYPE> ENTER_EXIT_TYPE { get; set; }
        public virtual DbSet<EXIT_ASSIGNMENT> EXIT_ASSIGNMENT { get; set; }
        public virtual DbSet<EXIT_ASSIGNMENT_CONTAINER> EXIT_ASSIGNMENT_CONTAINER { get; set; }
        /// <summary>
        /// FACTURE and its container, description, output and last-version sets are separate entity
        /// sets in the model. Saving one does not write the others unless the related entities are
        /// attached through navigation properties or added to their own sets.
        /// </summary>
        public virtual DbSet<FACTURE> FACTURE { get; set; }
        public virtual DbSet<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual DbSet<FACTURE_CONTAINER_DESCRIPTION> FACTURE_CONTAINER_DESCRIPTION { get; set; }
        public virtual DbSet<FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION> FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION { get; set; }
        public virtual DbSet<FACTURE_CONTAINER_LAST_VERSION> FACTURE_CONTAINER_LAST_VERSION { get; set; }
        public virtual DbSet<FACTURE_INCHARGE> FACTURE_INCHARGE { get; set; }
        public virtual DbSet<FACTURE_INCHARGE_OUTPUT> FACTURE_INCHARGE_OUTPUT { get; set; }
        public virtual DbSet<FACTURE_LAST_VERSION> FACTURE_LAST_VERSION { get; set; }
        public virtual DbSet<FACTURE_OUTPUT> FACTURE_OUTPUT { get; set; }
        public virtual DbSet<FACTURE_OUTPUT_ENTER_EXIT> FACTURE_OUTPUT_ENTER_EXIT { get; set; }
        public virtual DbSet<FACTURE_OUTPUT_ENTER_EXIT_FACTURE> FACTURE_OUTPUT_ENTER_EXIT_FACTURE { get; set; }
        public virtual DbSet<FACTURE_OUTPUT_KIND> FACTURE_OUTPUT_KIND { get; set; }
        public virtual DbSet<FactureSourceTypes> FactureSourceTypes { get; set; }
        public virtual DbSet<FINANCIAL_YEAR> FINANCIAL_YEAR { get; set; }
        public virtual DbSet<Fingerprints> Fingerprints { get; set; }
        public virtual DbSet<ForceTransactionWait> ForceTransactionWait { get; set; }
        public virtual DbSet<GIVE_FOOD_PLACE> GIVE_FOOD_PLACE { get; set; }
        public virtual DbSet<GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND> GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND { get; set; }
        public virtual DbSet<GIVE_FOOD_PLACE_TYPE> GIVE_FOOD_PLACE_TYPE { get; set; }
        public virtual DbSet<GROUP> GROUP { get; set; }
        public virtual DbSet<GroupDetail> GroupDetail { get; set; }
        public virtual DbSet<GroupMaster> GroupMaster { get; set; }
        public virtual DbSet<IMAGES> IMAGES { get; set; }
        public virtual DbSet<InboundPhoneCalls> InboundPhoneCalls { get; set; }
        public virtual DbSet<INCOMING_CHECK> INCOMING_CHECK { get; set; }
        public virtual DbSet<Inventories> Inventories { get; set; }
        public virtual DbSet<INVENTORY> INVENTORY { get; set; }
        public virtual DbSet<InventoryItemCategories> InventoryItemCategories { get; set; }
        public virtual DbSet<InventoryItems> InventoryItems { get; set; }
        public virtual DbSet<InventoryModules> InventoryModules { get; set; }
        public virtual DbSet<InventoryTransactions> InventoryTransactions { get; set; }
        public virtual DbSet<InventoryTransactionTypes> InventoryTransactionTypes { get; set; }
        public virtual DbSet<ITEM> ITEM { get; set; }
        public virtual DbSet<ITEM_CATEGORY> ITEM_CATEGORY { get; set; }
        public virtual DbSet<ItemRequestContainers> ItemRequestContainers { get; set; }
        public virtual DbSet<ItemRequestMessages> ItemRequestMessages { get; set; }
        public virtual DbSet<ItemRequestMessageTypes> ItemRequestMessageTypes { get; set; }
        public virtual DbSet<ItemRequests> ItemRequests { get; set; }
        public virtual DbSet<ItemRequestStatusTypes> ItemRequestStatusTypes { get; set; }
        public virtual DbSet<KITCHEN_MONITOR> KITCHEN_MONITOR { get; set; }
        public virtual DbSet<KITCHEN_MONITOR_DATA> KITCHEN_MONITOR_DATA { get; set; }
        public virtual DbSet<KITCHEN_MONITOR_STEP> KITCHEN_MONITOR_STEP { get; set; }
        public virtual DbSet<KITCHEN_MONITOR_STEP_DEPENDENCY> KITCHEN_MONITOR_STEP_DEPENDENCY { get; set; }
        public virtual DbSet<KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE> KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE { get; set; }
        /// <summary>
        /// Log and LogExceptionTable are ordinary entity sets. Anything added to them is persisted
        /// by the same SaveChanges call, and the same flag reset, as every other set in this
        /// context.
        /// </summary>
        public virtual DbSet<Log> Log { get; set; }
        public virtual DbSet<LogExceptionTable> LogExceptionTable { get; set; }
        public virtual DbSet<MEMBER> MEMBER { get; set; }
        public virtual DbSet<MEMBER_ADDRESS> MEMBER_ADDRESS { get; set; }
        public virtual DbSet<MEMBER_GROUP> MEMBER_GROUP { get; set; }
        public virtual DbSet<MEMBER_INTRODUCTION_METHOD> MEMBER_INTRODUCTION_METHOD { get; set; }
        public virtual DbSet<MEMBER_KIND> MEMBER_KIND { get; set; }
        public virtual DbSet<MemberFingerPrints> MemberFingerPrints { get; set; }
        public virtual DbSet<MemberMembershipCardInfo> MemberMembershipCardInfo { get; set; }
        public virtual DbSet<MemberPhone> MemberPhone { get; set; }
        public virtual DbSet<MemberType> MemberType { get; set; }
        public virtual DbSet<MENU> MENU { get; set; }
        public virtual DbSet<MENU_CONTAINER> MENU_CONTAINER { get; set; }
        /// <summary>
        /// The property name MerchANDBankPos differs in letter case from its entity type
        /// MerchandBankPos. Callers must use the property name exactly as written, because C#
        /// member names are case-sensitive.
        /// </summary>
        public virtual DbSet<MerchandBankPos> MerchANDBankPos { get; set; }
        public virtual DbSet<MessageForWaiter> MessageForWaiter { get; set; }
        public virtual DbSet<OnlineCategory> OnlineCategory { get; set; }
        public virtual DbSet<OnlineCauseOfReject> OnlineCauseOfReject { get; set; }
        public virtual DbSet<OnlineInterface> OnlineInterface { get; set; }
        public virtual DbSet<OnlineMenu> OnlineMenu { get; set; }
        public virtual DbSet<OnlineMenuShift> OnlineMenuShift { get; set; }
        public virtual DbSet<OnlineOrder> OnlineOrder { get; set; }
        public virtual DbSet<OnlineOrderCoupon> OnlineOrderCoupon { get; set; }
        public virtual DbSet<OnlineOrderDetail> OnlineOrderDetail { get; set; }
        public virtual DbSet<OnlineOrderDetailDescription> OnlineOrderDetailDescription { get; set; }
        public virtual DbSet<OnlineOrdersVelrabex> OnlineOrdersVelrabex { get; set; }
        public virtual DbSet<OnlineServiceHaftsetare> OnlineServiceHaftsetare { get; set; }
        public virtual DbSet<OnlineVelrabexAddresses> OnlineVelrabexAddresses { get; set; }
        public virtual DbSet<OnlineVelraBexBiker> OnlineVelraBexBiker { get; set; }
        public virtual DbSet<OnlineTime> OnlineTime { get; set; }
        public virtual DbSet<OUTGOING_CHECK> OUTGOING_CHECK { get; set; }
        public virtual DbSet<Pager> Pager { get; set; }
        public virtual DbSet<PAYMENT_BILL> PAYMENT_BILL { get; set; }
        public virtual DbSet<PayOffDetailCashier> PayOffDetailCashier { get; set; }
        public virtual DbSet<PayOffInfoCashier> PayOffInfoCashier { get; set; }
        /// <summary>
        /// The property GarnoNoFood exposes the entity type GarnonoFood; the names differ only in
        /// case. Code that refers to the set must use the property spelling.
        /// </summary>
        public virtual DbSet<GarnonoFood> GarnoNoFood { get; set; }
        public virtual DbSet<PERMISSION> PERMISSION { get; set; }
        public virtual DbSet<PERMISSION_OF_USER_GROUP> PERMISSION_OF_USER_GROUP { get; set; }
        public virtual DbSet<PermissionCategories> PermissionCategories { get; set; }
        public virtual DbSet<PERSONNEL> PERSONNEL { get; set; }
        public virtual DbSet<CyveTixAccountMaper> CyveTixAccountMaper { get; set; }
        public virtual DbSet<PhoneCallsHistory> PhoneCallsHistory { get; set; }
        public virtual DbSet<PURCHASE_FACTURE> PURCHASE_FACTURE { get; set; }
        public virtual DbSet<PURCHASE_FACTURE_CONTAINER> PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual DbSet<QrNOTIFication> QrNOTIFication { get; set; }
        public virtual DbSet<QueryString> QueryString { get; set; }
        public virtual DbSet<RECEIPT_BILL> RECEIPT_BILL { get; set; }
        public virtual DbSet<REGION> REGION { get; set; }
        public virtual DbSet<RESERVATION> RESERVATION { get; set; }
        public virtual DbSet<RESERVATION_CEREMONY_TYPE> RESERVATION_CEREMONY_TYPE { get; set; }
        public virtual DbSet<RESERVATION_CONTAINER> RESERVATION_CONTAINER { get; set; }
        public virtual DbSet<ReservationHistory> ReservationHistory { get; set; }
        public virtual DbSet<ReservationItemHistory> ReservationItemHistory { get; set; }
        public virtual DbSet<RESTAURANT_IMAGES> RESTAURANT_IMAGES { get; set; }
        public virtual DbSet<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
        public virtual DbSet<RETURN_PURCHASE_FACTURE_CONTAINER> RETURN_PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual DbSet<Session> Session { get; set; }
        public virtual DbSet<SETTINGS> SETTINGS { get; set; }
        public virtual DbSet<SMS> SMS { get; set; }
        public virtual DbSet<SMS_GROUP> SMS_GROUP { get; set; }
        public virtual DbSet<SMS_TEMPLATE> SMS_TEMPLATE { get; set; }
        public virtual DbSet<SyncInfo> SyncInfo { get; set; }
        public virtual DbSet<TableServiceHistory> TableServiceHistory { get; set; }
        /// <summary>
        /// The Temp sets are mapped entity sets like the rest. Rows added to them are written to
        /// the database on SaveChanges and stay there until they are removed explicitly.
        /// </summary>
        public virtual DbSet<TempFactureContainerDescriptions> TempFactureContainerDescriptions { get; set; }
        public virtual DbSet<TempFactureContainers> TempFactureContainers { get; set; }
        public virtual DbSet<TempFactures> TempFactures { get; set; }
        public virtual DbSet<TempOrder> TempOrder { get; set; }
        public virtual DbSet<TempOrderItem> TempOrderItem { get; set; }
        public virtual DbSet<TempOrderItemDescription> TempOrderItemDescription { get; set; }
        public virtual DbSet<UNIT_RELATION> UNIT_RELATION { get; set; }
        public virtual DbSet<UNITS> UNITS { get; set; }
        public virtual DbSet<USER_GROUP> USER_GROUP { get; set; }
        public virtual DbSet<USERS> USERS { get; set; }
        public virtual DbSet<USERS_DO> USERS_DO { get; set; }
        public virtual DbSet<USERS_JOB> USERS_JOB { get; set; }
        public virtual DbSet<USERS_PAYMENTS> USERS_PAYMENTS { get; set; }
        public virtual DbSet<UTILIZABLE_EXIT_ASSIGNMENT> UTILIZABLE_EXIT_ASSIGNMENT { get; set; }
        public virtual DbSet<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER> UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER { get; set; }
        public virtual DbSet<WAITER_CALL> WAITER_CALL { get; set; }
        public virtual DbSet<WARE> WARE { get; set; }
        public virtual DbSet<WARE_CATEGORY> WARE_CATEGORY { get; set; }
        public virtual DbSet<WARE_CATEGORY_DESCRIPTION> WARE_CATEGORY_DESCRIPTION { get; set; }
        public virtual DbSet<WARE_CATEGORY_TYPE> WARE_CATEGORY_TYPE { get; set; }
        public virtual DbSet<WARE_DESCRIPTION> WARE_DESCRIPTION { get; set; }
        public virtual DbSet<WARE_FORMULA_NEW> WARE_FORMULA_NEW { get; set; }
        public virtual DbSet<WARE_IMAGES> WARE_IMAGES { get; set; }
        public virtual DbSet<WARE_MIXED> WARE_MIXED { get; set; }
        public virtual DbSet<WARE_RECEIPT> WARE_RECEIPT { get; set; }
        public virtual DbSet<WARE_RECEIPT_CONTAINER> WARE_RECEIPT_CONTAINER { get; set; }
        public virtual DbSet<WARE_TRANSACTION> WARE_TRANSACTION { get; set; }
        public virtual DbSet<WARE_TRANSACTION_TYPE> WARE_TRANSACTION_TYPE { get; set; }
        public virtual DbSet<WareGroups> WareGroups { get; set; }
        public virtual DbSet<WareGroupWares> WareGroupWares { get; set; }
        public virtual DbSet<WareReceiptItem> WareReceiptItem { get; set; }
        /// <summary>
        /// This set ends the list. A new set needs a matching entity in the csdl, ssdl and msl
        /// resources as well as a property here, otherwise queries against it fail at runtime even
        /// though the code compiles.
        /// </summary>
        public virtual DbSet<WareReceiptItemContainer> WareReceiptItemContainer { get; set; }
    }
}
