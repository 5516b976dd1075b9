/*
 * Entity Framework context for the inventory tables that takes its connection string from the
 * dependency-injection container and declares how categories, items, modules, transaction types
 * and transactions relate. Besides the DbSets, it wraps stored procedures for deleting, summing,
 * listing and inserting with an explicit Id, plus a SqlBulkCopy insert of transactions inside one
 * SQL transaction. The repositories in this assembly call these methods inside a using block, so
 * each operation ends by disposing the context.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.BaseInventory.Data.SqlServer
{
    public class BaseInventoryContext : BaseDbContext
    {
        /// <summary>
        /// Resolves IConnectionStringProvider from the container on every construction, so the
        /// provider must be bound before the first context is created; the string is set before any
        /// query opens the connection.
        /// </summary>
        public BaseInventoryContext()
        {
            var cs = ((IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider))).GetConnectionString();

            Database.Connection.ConnectionString = cs;

            // Passing null turns off EF database initialization for this context type, so EF never
            // creates or checks the schema; the tables and stored procedures must already exist.
            Database.SetInitializer<BaseInventoryContext>(null);
        }

        public virtual DbSet<Inventory> Inventories { get; set; }

        public virtual DbSet<InventoryItemCategory> InventoryItemCategories { get; set; }

        public virtual DbSet<InventoryItem> InventoryItems { get; set; }

        public virtual DbSet<InventoryModule> InventoryModules { get; set; }

        public virtual DbSet<InventoryTransaction> InventoryTransactions { get; set; }

        public virtual DbSet<InventoryTransactionType> InventoryTransactionTypes { get; set; }
        #region Stored Procedures

        /// <summary>
        /// Runs the delete procedure with the three ids; the change bypasses the change tracker, so
        /// entities already loaded in this context are not updated.
        /// </summary>
        public void DeleteInventoryTransactions(int moduleId, int transactionTypeId, int foreignId)
        {
            this.Database.ExecuteSqlCommand(
                "exec dbo.InventoryDeleteInventoryTransactions @ModuleId, @TransactionTypeId, @ForeignId",
                new SqlParameter("@ModuleId", moduleId),
                new SqlParameter("@TransactionTypeId", transactionTypeId),
                new SqlParameter("@ForeignId", foreignId)
                );
        }

        /// <summary>
        /// Returns the first column of the first row the procedure yields, or 0, the default of
        /// double, when it yields no rows; the query runs when FirstOrDefault enumerates it.
        /// </summary>
        public double GetSumQuantityInventoryTransactions(int inventoryId, int iItemId, DateTime date, int flag)
        {
            var sqlString = @"exec dbo.GetSumQuantityInventoryTransactions @InventoryId, @ItemId, @Date, @flag";

            SqlParameter In = new SqlParameter("@InventoryId", inventoryId);
            SqlParameter ii = new SqlParameter("@ItemId", iItemId);
            SqlParameter d = new SqlParameter("@Date", date);
            SqlParameter f = new SqlParameter("@flag", flag);

            var list = this.Database.SqlQuery<double>(sqlString, In, ii, d, f);

            return list.FirstOrDefault();
        }

        /// <summary>
        /// Materializes the procedure's rows as InventoryTransaction objects matched by column
        /// name; Database.SqlQuery results are not tracked, and ToList runs the query before the
        /// caller disposes the context.
        /// </summary>
        public List<InventoryTransaction> GetInventoryTransactions(int inventoryId, int iItemId, DateTime date)
        {
            var sqlString = "exec dbo.GetInventoryTransactions @InventoryId, @ItemId, @Date";

            SqlParameter In = new SqlParameter("@InventoryId", inventoryId);
            SqlParameter ii = new SqlParameter("@ItemId", iItemId);
            SqlParameter d = new SqlParameter("@Date", date);

            return this.Database.SqlQuery<InventoryTransaction>(sqlString, In, ii, d).ToList();
        }

        /// <summary>
        /// Copies the list into dbo.InventoryTransactions over the context's own connection inside
        /// one SQL transaction, returning true after commit and false after a logged, rolled-back
        /// failure. The connection must be a SqlConnection, and the using block disposes it when
        /// the method returns.
        /// </summary>
        public bool InsertBulkInventoryTransactions(List<InventoryTransaction> lInventoryTransaction)
        {
            using (var conn = Database.Connection)
            {
                SqlConnection sqlConnection = null;

                if (conn is SqlConnection)
                    sqlConnection = conn as SqlConnection;

                sqlConnection.Open();

                // The transaction is handed to SqlBulkCopy so every batch belongs to it and can be
                // rolled back together.
                var trans = sqlConnection.BeginTransaction();

                // CheckConstraints makes the server enforce constraints during the copy and
                // FireTriggers runs insert triggers, both of which a bulk copy otherwise skips.
                using (var bulkCopy = new SqlBulkCopy(sqlConnection, SqlBulkCopyOptions.CheckConstraints | SqlBulkCopyOptions.FireTriggers, trans))
                {
                    // Rows are sent 100 at a time; 250 transactions go as batches of 100, 100 and
                    // 50, all inside the one transaction.
                    bulkCopy.BatchSize = 100;
                    bulkCopy.DestinationTableName = "dbo.InventoryTransactions";

                    try
                    {
                        // Building the table inside the try means a failure here is also logged
                        // and rolled back.
                        var dt = lInventoryTransaction.ToDataTable();

                        // Each mapping pairs a DataTable column with the table column of the same
                        // name; only these twelve are written, and a source name missing from the
                        // DataTable makes WriteToServer throw into the catch.
                        bulkCopy.ColumnMappings.Add("TenantId", "TenantId");
                        bulkCopy.ColumnMappings.Add("BranchId", "BranchId");
                        bulkCopy.ColumnMappings.Add("BranchEntityId", "BranchEntityId");
                        bulkCopy.ColumnMappings.Add("InventoryId", "InventoryId");
                        bulkCopy.ColumnMappings.Add("ItemId", "ItemId");
                        bulkCopy.ColumnMappings.Add("Date", "Date");
                        bulkCopy.ColumnMappings.Add("Quantity", "Quantity");
                        bulkCopy.ColumnMappings.Add("UnitPrice", "UnitPrice");
                        bulkCopy.ColumnMappings.Add("InventoryModuleId", "InventoryModuleId");
                        bulkCopy.ColumnMappings.Add("ModuleTransactionTypeId", "ModuleTransactionTypeId");
                        bulkCopy.ColumnMappings.Add("ModuleForeignId", "ModuleForeignId");
                        bulkCopy.ColumnMappings.Add("Descriptions", "Descriptions");

                        bulkCopy.WriteToServer(dt);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());

                        // Rolls back every batch already written, so a failed copy leaves no
                        // partial set of rows.
                        trans.Rollback();

                        sqlConnection.Close();

                        return false;
                    }
                }

                // Commit runs after the SqlBulkCopy is disposed; reaching it means every batch was
                // written.
                trans.Commit();

                return true;
            }
        }

        /// <summary>
        /// Inserts an inventory with the caller's Id through a stored procedure; the exec text
        /// lists parameters in the procedure's positional order, and the parameter objects are
        /// matched to that text by name.
        /// </summary>
        public void InsertInventoryWithIdentity(Inventory entity)
        {
            var sqlString = "exec dbo.InsertBaseInventoryWithIdentity @Id, @TenantId, @BranchId, @BranchEntityId, @Name, @Descriptions, @StoreKeeper, @IsDefinedOnServer";

            SqlParameter ID = new SqlParameter("@Id", entity.Id);
            SqlParameter TnI = new SqlParameter("@TenantId", entity.TenantId);
            // ADO.NET does not send a parameter whose value is C# null, so absent optional values
            // are passed as DBNull.Value to arrive as SQL NULL.
            SqlParameter BI = (entity.BranchId.HasValue ? new SqlParameter("@BranchId", entity.BranchId) : new SqlParameter("@BranchId", DBNull.Value));
            SqlParameter BEI = (entity.BranchEntityId.HasValue ? new SqlParameter("@BranchEntityId", entity.BranchEntityId) : new SqlParameter("@BranchEntityId", DBNull.Value));
            // A null name becomes an empty string, so the procedure never receives NULL for it,
            // unlike Descriptions and StoreKeeper.
            SqlParameter n = new SqlParameter("@Name", (entity.Name == null ? "" : entity.Name));
            SqlParameter d = (entity.Descriptions == null ? new SqlParameter("@Descriptions", DBNull.Value) : new SqlParameter("@Descriptions", entity.Descriptions));
            SqlParameter sk = (entity.StoreKeeper == null ? new SqlParameter("@StoreKeeper", DBNull.Value) : new SqlParameter("@StoreKeeper", entity.StoreKeeper));
            SqlParameter idos = new SqlParameter("@IsDefinedOnServer", entity.IsDefinedOnServer);

            this.Database.ExecuteSqlCommand(sqlString, ID, TnI, BI, BEI, n, d, sk, idos);
        }

        /// <summary>
        /// Same pattern as the inventory insert, with Code turned into an empty string when null
        /// and ParentId sent as NULL for a category without a parent.
        /// </summary>
        public void InsertInventoryItemCategoryWithIdentity(InventoryItemCategory entity)
        {
            var sqlString = "exec dbo.InsertBaseItemCategoryWithIdentity @Id, @TenantId, @BranchId, @BranchEntityId, @Name, @Code, @ParentId, @IsDefinedOnServer";

            SqlParameter ID = new SqlParameter("@Id", entity.Id);
            SqlParameter TnI = new SqlParameter("@TenantId", entity.TenantId);
            SqlParameter BI = (entity.BranchId.HasValue ? new SqlParameter("@BranchId", entity.BranchId) : new SqlParameter("@BranchId", DBNull.Value));
            SqlParameter BEI = (entity.BranchEntityId.HasValue ? new SqlParameter("@BranchEntityId", entity.BranchEntityId) : new SqlParameter("@BranchEntityId", DBNull.Value));
            SqlParameter idos = new SqlParameter("@IsDefinedOnServer", entity.IsDefinedOnServer);
            SqlParameter n = new SqlParameter("@Name", (entity.Name == null ? "" : entity.Name));
            SqlParameter c = new SqlParameter("@Code", (entity.Code == null ? "" : entity.Code));
            SqlParameter pi = (entity.ParentId.HasValue ? new SqlParameter("@ParentId", entity.ParentId) : new SqlParameter("@ParentId", DBNull.Value));

            this.Database.ExecuteSqlCommand(sqlString, ID, TnI, BI, BEI, n, c, pi, idos);
        }

        /// <summary>
        /// Same pattern for items; CategoryId is always sent as a value because the model makes the
        /// category required.
        /// </summary>
        public void InsertInventoryItemWithIdentity(InventoryItem entity)
        {
            var sqlString = "exec dbo.InsertBaseItemWithIdentity @Id, @TenantId, @BranchId, @BranchEntityId, @Name, @Code, @CategoryId, @IsDefinedOnServer";

            SqlParameter ID = new SqlParameter("@Id", entity.Id);
            SqlParameter TnI = new SqlParameter("@TenantId", entity.TenantId);
            SqlParameter BI = (entity.BranchId.HasValue ? new SqlParameter("@BranchId", entity.BranchId) : new SqlParameter("@BranchId", DBNull.Value));
            SqlParameter BEI = (entity.BranchEntityId.HasValue ? new SqlParameter("@BranchEntityId", entity.BranchEntityId) : new SqlParameter("@BranchEntityId", DBNull.Value));
            SqlParameter idos = new SqlParameter("@IsDefinedOnServer", entity.IsDefinedOnServer);
            SqlParameter n = new SqlParameter("@Name", (entity.Name == null ? "" : entity.Name));
            SqlParameter c = new SqlParameter("@Code", (entity.Code == null ? "" : entity.Code));
            SqlParameter ci = new SqlParameter("@CategoryId", entity.CategoryId);

            this.Database.ExecuteSqlCommand(sqlString, ID, TnI, BI, BEI, n, c, ci, idos);
        }

        #endregion Stored Procedures

        /// <summary>
        /// Declares relationships EF uses for navigation and queries; with the initializer off,
        /// this describes the existing schema rather than creating it.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            #region InventoryItemCategory's Relations

            // Self-reference: a category may have one parent through the nullable ParentId and
            // many child categories.
            modelBuilder.Entity<InventoryItemCategory>()
                .HasMany(e => e.ChildCategories)
                .WithOptional(e => e.ParentCategory)
                .HasForeignKey(e => e.ParentId);

            // Each item requires a category through CategoryId.
            modelBuilder.Entity<InventoryItemCategory>()
                .HasMany(e => e.InventoryItems)
                .WithRequired(e => e.Category)
                .HasForeignKey(e => e.CategoryId);

            #endregion InventoryItemCategory's Relations

            #region InventoryItem's Relations

            // Each transaction requires an item, and its foreign key column is ItemId.
            modelBuilder.Entity<InventoryItem>()
                .HasMany(e => e.InventoryTransactions)
                .WithRequired(e => e.InventoryItem)
                .HasForeignKey(e => e.ItemId);

            #endregion InventoryItem's Relations

            #region InventoryModule's Relations

            // Each transaction type requires a module; no foreign key property is named, so EF
            // finds it by convention, and cascade delete is off so EF does not remove a module's
            // types with it.
            modelBuilder.Entity<InventoryModule>()
                .HasMany(e => e.InventoryTransactionTypes)
                .WithRequired(e => e.InventoryModule)
                .WillCascadeOnDelete(false);

            #endregion InventoryModule's Relations

            #region InventoryTransactionType's Relations

            // Transactions point to their type through the pair (InventoryModuleId,
            // ModuleTransactionTypeId), whose order must match the order of the transaction type's
            // key; cascade delete is off here too.
            modelBuilder.Entity<InventoryTransactionType>()
                .HasMany(e => e.InventoryTransactions)
                .WithRequired(e => e.InventoryTransactionType)
                .HasForeignKey(e => new { e.InventoryModuleId, e.ModuleTransactionTypeId })
                .WillCascadeOnDelete(false);

            #endregion InventoryTransactionType's Relations
        }
    }
}
