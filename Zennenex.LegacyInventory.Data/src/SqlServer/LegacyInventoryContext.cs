using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    /// <summary>
    /// Entity Framework context of the legacy inventory tables. The work the repositories hand to
    /// the database (document postings, inserts that keep their ids, ware status) runs as stored
    /// procedures of schema dbo, each named after its method and given its values as parameters.
    /// </summary>
    public class LegacyInventoryContext : BaseDbContext
    {
        public LegacyInventoryContext()
        {
            // The connection string comes from the container, so IConnectionStringProvider has to
            // be bound before any context is constructed.
            var cs = ((IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider))).GetConnectionString();
            // The connection string is set before anything opens the connection, so every query of
            // this context uses it.
            Database.Connection.ConnectionString = cs;
            // With no initializer, Entity Framework neither creates nor changes the database, so
            // the tables and procedures must already exist.
            Database.SetInitializer<LegacyInventoryContext>(null);
        }

        public virtual DbSet<BranchItemGroup> BranchItemGroups { get; set; }
        public virtual DbSet<BranchItemGroupItem> BranchItemGroupItems { get; set; }
        public virtual DbSet<CostFacture> CostFactures { get; set; }
        public virtual DbSet<CostFactureContainerItem> CostFactureContainerItems { get; set; }
        public virtual DbSet<CostFactureContainerWare> CostFactureContainerWares { get; set; }
        public virtual DbSet<Currency> Currencies { get; set; }
        public virtual DbSet<Description> Descriptions { get; set; }
        public virtual DbSet<DescriptionFormula> DescriptionFormulas { get; set; }
        public virtual DbSet<ExitAssignment> ExitAssignments { get; set; }
        public virtual DbSet<ExitAssignmentContainer> ExitAssignmentContainers { get; set; }
        public virtual DbSet<GiveFoodPlace> GiveFoodPlaces { get; set; }
        public virtual DbSet<ImageContent> ImageContents { get; set; }
        public virtual DbSet<Inventory> Inventories { get; set; }
        public virtual DbSet<Item> Items { get; set; }
        public virtual DbSet<ItemCategory> ItemCategories { get; set; }
        public virtual DbSet<ItemRequest> ItemRequests { get; set; }
        public virtual DbSet<ItemRequestContainer> ItemRequestContainers { get; set; }
        public virtual DbSet<ItemRequestMessage> ItemRequestMessages { get; set; }
        public virtual DbSet<ItemRequestMessageType> ItemRequestMessageTypes { get; set; }
        public virtual DbSet<ItemRequestStatusType> ItemRequestStatusTypes { get; set; }
        public virtual DbSet<Menu> Menus { get; set; }
        public virtual DbSet<MenuContainer> MenuContainers { get; set; }
        public virtual DbSet<PurchaseFacture> PurchaseFactures { get; set; }
        public virtual DbSet<PurchaseFactureContainer> PurchaseFactureContainers { get; set; }
        public virtual DbSet<ReturnPurchaseFacture> ReturnPurchaseFactures { get; set; }
        public virtual DbSet<ReturnPurchaseFactureContainer> ReturnPurchaseFactureContainers { get; set; }
        public virtual DbSet<Unit> Units { get; set; }
        public virtual DbSet<UnitRelation> UnitRelations { get; set; }
        public virtual DbSet<UtilizableExitAssignment> UtilizableExitAssignments { get; set; }
        public virtual DbSet<UtilizableExitAssignmentContainer> UtilizableExitAssignmentContainers { get; set; }
        public virtual DbSet<Ware> Wares { get; set; }
        public virtual DbSet<WareCategory> WareCategories { get; set; }
        public virtual DbSet<WareCategoryDescription> WareCategoryDescriptions { get; set; }
        public virtual DbSet<WareDescription> WareDescriptions { get; set; }
        public virtual DbSet<WareFormula> WareFormulas { get; set; }
        public virtual DbSet<WareGroup> WareGroups { get; set; }
        public virtual DbSet<WareGroupWare> WareGroupWares { get; set; }
        public virtual DbSet<WareImage> WareImages { get; set; }
        public virtual DbSet<WareMixed> WareMixeds { get; set; }
        public virtual DbSet<WareReceipt> WareReceipts { get; set; }
        public virtual DbSet<WareReceiptContainer> WareReceiptContainers { get; set; }
        public virtual DbSet<WareTransaction> WareTransactions { get; set; }
        public virtual DbSet<WareTransactionType> WareTransactionTypes { get; set; }

        #region Stored Procedures

        /// <summary>
        /// Every procedure argument is built here, so null handling is the same for all calls.
        /// </summary>
        private static SqlParameter Param(string name, object value)
        {
            // A SqlParameter whose value is null is not sent at all, and the procedure would then
            // report the parameter as not supplied. DBNull.Value sends SQL NULL instead.
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Runs a procedure that returns no rows.
        /// </summary>
        private void Execute(string procedure, params SqlParameter[] parameters)
        {
            // Only the parameter names go into the text, for example "exec dbo.SaveStatus @WareId,
            // @Status", and the values travel as parameters. Binding is by position, so the order
            // of the array must match the order in which the procedure declares its parameters.
            Database.ExecuteSqlCommand("exec dbo." + procedure + " " + string.Join(", ", parameters.Select(p => p.ParameterName)), parameters);
        }

        /// <summary>
        /// Runs a procedure and reads its rows into T.
        /// </summary>
        private List<T> Query<T>(string procedure, params SqlParameter[] parameters)
        {
            // Columns map to properties of T by name. For string or double, the first column is
            // read. ToList reads the whole result before returning, and the rows are never tracked
            // by the context.
            return Database.SqlQuery<T>("exec dbo." + procedure + " " + string.Join(", ", parameters.Select(p => p.ParameterName)), parameters).ToList();
        }

        /// <summary>
        /// Inserts a row with the id it already holds: every mapped scalar property of the entity
        /// is one parameter, named after the property, in declaration order.
        /// </summary>
        private void InsertWithIdentity(string procedure, object entity)
        {
            // Navigation and collection properties are left out because they are neither value
            // types, strings nor byte arrays. Nullable and enum properties count as value types
            // and are kept. For example, an entity with Id, Name and one navigation property gives
            // "exec dbo.Proc @Id, @Name".
            var parameters = entity.GetType().GetProperties()
                .Where(p => p.CanWrite && !p.IsDefined(typeof(NotMappedAttribute), true) &&
                            (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[])))
                .Select(p => Param("@" + p.Name, p.GetValue(entity)))
                .ToArray();
            // Because binding is positional, adding, removing or reordering a mapped property of
            // the entity also requires the matching change in the procedure's parameter list.
            Execute(procedure, parameters);
        }

        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForCostFacture(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForCostFacture", Param("@Id", id)); }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForExitAssignment(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForExitAssignment", Param("@Id", id)); }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForItemBaseAvailablity(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForItemBaseAvailablity", Param("@Id", id)); }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForPurchaseFacture(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForPurchaseFacture", Param("@Id", id)); }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForReturnPurchaseFacture(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForReturnPurchaseFacture", Param("@Id", id)); }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForSaleFacture(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForSaleFacture", Param("@Id", id)); }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactionsForUtilizableExitAssignment(int id) { return Query<LegacyInventoryTransaction>("CalculateInventoryTransactionsForUtilizableExitAssignment", Param("@Id", id)); }

        public List<LegacyArticle> CalculateAccountingArticlesForCostFacture(int id) { return Query<LegacyArticle>("CalculateAccountingArticlesForCostFacture", Param("@Id", id)); }
        public List<LegacyArticle> CalculateAccountingArticlesForExitAssignment(int id) { return Query<LegacyArticle>("CalculateAccountingArticlesForExitAssignment", Param("@Id", id)); }
        public List<LegacyArticle> CalculateAccountingArticlesForItemBaseAvailablity(int id) { return Query<LegacyArticle>("CalculateAccountingArticlesForItemBaseAvailablity", Param("@Id", id)); }
        public List<LegacyArticle> CalculateAccountingArticlesForPurchaseFacture(int id) { return Query<LegacyArticle>("CalculateAccountingArticlesForPurchaseFacture", Param("@Id", id)); }
        public List<LegacyArticle> CalculateAccountingArticlesForReturnPurchaseFacture(int id) { return Query<LegacyArticle>("CalculateAccountingArticlesForReturnPurchaseFacture", Param("@Id", id)); }
        public List<LegacyArticle> CalculateAccountingArticlesForUtilizableExitAssignment(int id) { return Query<LegacyArticle>("CalculateAccountingArticlesForUtilizableExitAssignment", Param("@Id", id)); }

        /// <summary>
        /// These deletes run straight in the database; entities of those rows that are already
        /// loaded in this context remain loaded as they were.
        /// </summary>
        public void DeleteCostFactureContainers(int id) { Execute("DeleteCostFactureContainers", Param("@Id", id)); }
        public void DeleteExitAssignmentContainers(int id) { Execute("DeleteExitAssignmentContainers", Param("@Id", id)); }
        public void DeletePurchaseFactureContainers(int id) { Execute("DeletePurchaseFactureContainers", Param("@Id", id)); }
        public void DeleteReturnPurchaseFactureContainers(int id) { Execute("DeleteReturnPurchaseFactureContainers", Param("@Id", id)); }
        public void DeleteUtilizableExitAssignmentContainers(int id) { Execute("DeleteUtilizableExitAssignmentContainers", Param("@Id", id)); }
        public void DeleteWareReceiptContainers(int id) { Execute("DeleteWareReceiptContainers", Param("@Id", id)); }

        /// <summary>
        /// These inserts run through a procedure, which keeps the id the entity already holds. The
        /// entity is not attached to the context by this call.
        /// </summary>
        public void InsertDescriptionWithIdentity(Description entity) { InsertWithIdentity("InsertDescriptionWithIdentity", entity); }
        public void InsertImageContentWithIdentity(ImageContent entity) { InsertWithIdentity("InsertImageContentWithIdentity", entity); }
        public void InsertInventoryWithIdentity(Inventory entity) { InsertWithIdentity("InsertInventoryWithIdentity", entity); }
        public void InsertItemCategoryWithIdentity(ItemCategory entity) { InsertWithIdentity("InsertItemCategoryWithIdentity", entity); }
        public void InsertItemWithIdentity(Item entity) { InsertWithIdentity("InsertItemWithIdentity", entity); }
        public void InsertMenuWithIdentity(Menu entity) { InsertWithIdentity("InsertMenuWithIdentity", entity); }
        public void InsertUnitWithIdentity(Unit entity) { InsertWithIdentity("InsertUnitWithIdentity", entity); }
        public void InsertWareCategoryWithIdentity(WareCategory entity) { InsertWithIdentity("InsertWareCategoryWithIdentity", entity); }
        public void InsertWareImageWithIdentity(WareImage entity) { InsertWithIdentity("InsertWareImageWithIdentity", entity); }
        public void InsertWareWithIdentity(Ware entity) { InsertWithIdentity("InsertWareWithIdentity", entity); }

        /// <summary>
        /// These procedures take no parameters, so the command text is only the procedure name.
        /// </summary>
        public List<MyWareImage> GetAllWareImages() { return Query<MyWareImage>("GetAllWareImages"); }
        public List<MyWareCategoryImage> GetAllWareCategoryImages() { return Query<MyWareCategoryImage>("GetAllWareCategoryImages"); }

        public void WareInventoryProcessAddedFacture(int id) { Execute("WareInventoryProcessAddedFacture", Param("@Id", id)); }
        public void WareInventoryProcessEditedFacture(int id) { Execute("WareInventoryProcessEditedFacture", Param("@Id", id)); }
        public void WareInventoryProcessDeletedFacture(int id) { Execute("WareInventoryProcessDeletedFacture", Param("@Id", id)); }

        /// <summary>
        /// A null branchId reaches the procedure as SQL NULL.
        /// </summary>
        public List<ItemMinimumQuantity> CalculateInventoryTransactionsItemMinimumQuantity(int? branchId) { return Query<ItemMinimumQuantity>("CalculateInventoryTransactionsItemMinimumQuantity", Param("@BranchId", branchId)); }
        /// <summary>
        /// A null wareId reaches the procedure as SQL NULL.
        /// </summary>
        public void SaveStatus(int? wareId, bool status) { Execute("SaveStatus", Param("@WareId", wareId), Param("@Status", status)); }
        public void ResetStatusForFinishedWareInPreviousDays() { Execute("ResetStatusForFinishedWareInPreviousDays"); }
        /// <summary>
        /// wareIds is sent as a single string, and one string comes back for each row the procedure
        /// returns.
        /// </summary>
        public List<string> IsExistsFinishWare(string wareIds) { return Query<string>("IsExistsFinishWare", Param("@WareIds", wareIds)); }
        public void SyncWareCategoriesWithZennenexClub() { Execute("SyncWareCategoriesWithZennenexClub"); }
        /// <summary>
        /// When the procedure returns no row, FirstOrDefault gives 0.
        /// </summary>
        public double GetAvailableWareQuantity(int branchId, int wareId) { return Query<double>("GetAvailableWareQuantity", Param("@BranchId", branchId), Param("@WareId", wareId)).FirstOrDefault(); }

        #endregion Stored Procedures

        /// <summary>
        /// The query reads the category name in the same round trip and selects only the three
        /// fields, not whole entities.
        /// </summary>
        public List<WareInfo> GetWares(List<int> Ids)
        {
            // Ids.Contains becomes an IN list in SQL; an empty Ids gives an empty result.
            return Wares.Where(w => Ids.Contains(w.Id))
                .Select(w => new WareInfo { Id = w.Id, Name = w.Name, NameCategory = w.WareCategory.Name }).ToList();
        }

        public List<WareCategory> GetWareCategory(List<int> Ids)
        {
            // The categories come back tracked by this context.
            return WareCategories.Where(c => Ids.Contains(c.Id)).ToList();
        }

        /// <summary>
        /// Stores the order index of each category and the index and status of its wares.
        /// </summary>
        public void UpdateWareAndCategoryIndexStatus(List<WareCategory> wareCategories)
        {
            // Every category in the list must have a non-null Wares collection, or the inner loop
            // throws.
            foreach (var category in wareCategories)
            {
                // Find returns null for an unknown id, which throws here. Since SaveChanges comes
                // last, a throw leaves nothing from this call written.
                WareCategories.Find(category.Id).WareCategoryIndex = category.WareCategoryIndex;
                foreach (var ware in category.Wares)
                {
                    // Find reads from the context first and queries the database only for wares
                    // not yet loaded.
                    var stored = Wares.Find(ware.Id);
                    stored.WareIndex = ware.WareIndex;
                    stored.WareStatus = ware.WareStatus;
                }
            }
            // A single SaveChanges writes all category and ware changes in one transaction, so
            // they are saved together or not at all.
            SaveChanges();
        }
    }
}
