using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer
{
    /// <summary>
    /// EF6 context over the older model (Zennenex.POS.Model.Legacy). Tables and columns are those the newer model (Zennenex.POS.Model) names for
    /// the class and property of the same name ([Table]/[Column]); what it does not name keeps EF's default.
    /// </summary>
    public class ZennenexPosEntities : DbContext, IUnitOfWork, IDbModelCacheKeyProvider
    {
        /// <summary>
        /// This keeps the string as given, not just its provider part, so AddWithIdentity can build
        /// a second context from it.
        /// </summary>
        private readonly string _connectionString;
        private readonly bool _keepIds;

        static ZennenexPosEntities()
        {
            // With a null initializer, EF neither creates nor migrates the database and does not
            // check the model against it. The tables must already exist.
            Database.SetInitializer<ZennenexPosEntities>(null);
        }

        /// <summary>
        /// Takes a SQL Server connection string, or the entity connection string Zennenex.POS.Business's Settings hands out
        /// (its provider connection string is used).
        /// </summary>
        public ZennenexPosEntities(string connectionString) : this(connectionString, false)
        {
        }

        /// <summary>
        /// Private, so keepIds can only be turned on from inside this class, as AddWithIdentity
        /// does.
        /// </summary>
        private ZennenexPosEntities(string connectionString, bool keepIds) : base(ProviderConnectionString(connectionString))
        {
            _connectionString = connectionString;
            _keepIds = keepIds;
        }

        public static string ProviderConnectionString(string connectionString)
        {
            if (connectionString.TrimStart().StartsWith("metadata=", StringComparison.OrdinalIgnoreCase))
                return new EntityConnectionStringBuilder(connectionString).ProviderConnectionString;
            return connectionString;
        }

        /// <summary>
        /// EF builds one model per context type and caches it under this key. With a single key,
        /// whichever model was built first, with or without the Id setting in OnModelCreating,
        /// would serve both kinds of context.
        /// </summary>
        public string CacheKey => _keepIds ? "KeepIds" : "Default";

        public virtual DbSet<Facture> Factures { get; set; }
        public virtual DbSet<Member> Members { get; set; }
        public virtual DbSet<Branch> Branches { get; set; }
        public virtual DbSet<BankPosTransaction> BankPosTransactions { get; set; }
        public virtual DbSet<DiscountGroup> DiscountGroups { get; set; }
        public virtual DbSet<TempFacture> TempFactures { get; set; }
        public virtual DbSet<CallCenterFacture> CallCenterFactures { get; set; }
        public virtual DbSet<CallCenterIncomingMessage> CallCenterIncomingMessages { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This runs for every mapped type. Types with no twin, or whose twin has no [Table],
            // keep EF's default table name.
            modelBuilder.Types().Configure(c =>
            {
                TableAttribute table = Twin(c.ClrType)?.GetCustomAttribute<TableAttribute>();
                if (table != null)
                    c.ToTable(table.Name);
            });
            modelBuilder.Properties().Configure(c =>
            {
                ColumnAttribute column = Twin(c.ClrPropertyInfo.DeclaringType)?.GetProperty(c.ClrPropertyInfo.Name)?.GetCustomAttribute<ColumnAttribute>();
                // A [Column] that sets only Order or TypeName has no Name, so the default column
                // name stays.
                if (column?.Name != null)
                    c.HasColumnName(column.Name);
            });
            modelBuilder.Entity<WareCategory>().ToTable("WARE_CATEGORY");
            modelBuilder.Entity<WareCategoryDescription>().ToTable("WARE_CATEGORY_DESCRIPTION");
            modelBuilder.Entity<WareCategoryType>().ToTable("WARE_CATEGORY_TYPE");
            // Columns the newer model does not name.
            modelBuilder.Entity<Ware>().Property(w => w.KeyboardShortcut).HasColumnName("WARE_KEYBOARD_VC");
            modelBuilder.Entity<Ware>().Property(w => w.UseWareTransaction).HasColumnName("WARE_USE_WARE_TRANSACTION_BL");
            modelBuilder.Entity<Ware>().Property(w => w.LastModifiedDate).HasColumnName("WARE_LAST_MODIFIED_DATETIME_DC");
            // WARE holds no second price (that is MENU_CONTAINER's WARE_PRICE2_IN).
            modelBuilder.Entity<Ware>().Ignore(w => w.Price2);
            modelBuilder.Entity<WareCategory>().Property(c => c.LastModifiedDate).HasColumnName("WARE_CATEGORY_LAST_MODIFIED_DT");
            modelBuilder.Entity<Description>().Property(d => d.LastModifiedDate).HasColumnName("DESCRIPTION_LAST_MODIFIED_DT");
            modelBuilder.Entity<MenuContainer>().Property(mc => mc.LastModifiedDate).HasColumnName("WARE_CONTAINER_LAST_MODIFIED_DC");
            modelBuilder.Entity<User>().Property(u => u.Password).HasColumnName("USERS_PASSWORD_VC");
            modelBuilder.Entity<User>().Property(u => u.IsActive).HasColumnName("USERS_ENABLE");
            modelBuilder.Entity<Region>().Property(r => r.BranchId1).HasColumnName("BRANCH_ID");

            // Pairs EF cannot tell apart by name.
            modelBuilder.Entity<Facture>().HasOptional(f => f.User).WithMany(u => u.Factures).HasForeignKey(f => f.UserId);
            modelBuilder.Entity<Facture>().HasOptional(f => f.USER1).WithMany(u => u.FACTUREs1).HasForeignKey(f => f.FACTURE_PAYOFF_USER_ID);
            modelBuilder.Entity<Facture>().HasOptional(f => f.FactureSourceType).WithMany(t => t.Factures).HasForeignKey(f => f.SourceTypeId);
            modelBuilder.Entity<Region>().HasOptional(r => r.Branch).WithMany(b => b.Regions).HasForeignKey(r => r.BranchId);
            modelBuilder.Entity<Region>().HasOptional(r => r.Branch1).WithMany(b => b.REGIONs1).HasForeignKey(r => r.BranchId1);
            modelBuilder.Entity<CallCenterFacture>().HasOptional(f => f.AddRejectReason).WithMany(r => r.CallCenterFactures).HasForeignKey(f => f.AddRejectReasonId);
            modelBuilder.Entity<CallCenterFacture>().HasOptional(f => f.EditRejectReason).WithMany(r => r.CallCenterFactures1).HasForeignKey(f => f.EditRejectReasonId);
            modelBuilder.Entity<CallCenterFactureLog>().HasRequired(l => l.CallCenterEventType).WithMany(t => t.CallCenterFactureLogs).HasForeignKey(l => l.EventTypeId);

            // The context AddWithIdentity uses: ids are written as given.
            if (_keepIds)
                modelBuilder.Properties<int>().Where(p => p.Name == "Id").Configure(c => c.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None));
        }

        /// <summary>
        /// Filled on first use and then shared by every instance of this context for the life of
        /// the process.
        /// </summary>
        private static Dictionary<string, Type> _twins;

        /// <summary>
        /// The newer model's class of the same name, the one with a [Table] first.
        /// </summary>
        private static Type Twin(Type legacyType)
        {
            // Only classes with at least one [Column] property count. When several classes share a
            // name, OrderBy puts those with a [Table] first, since false sorts before true. For
            // example, of two classes named Facture, the one with [Table] wins. A legacy type with
            // no same-named class gets null.
            if (_twins == null)
                _twins = typeof(Zennenex.POS.Model.Sales.EntityModels.Facture).Assembly.GetTypes()
                    .Where(t => t.IsClass && t.GetProperties().Any(p => p.GetCustomAttribute<ColumnAttribute>() != null))
                    .GroupBy(t => t.Name)
                    .ToDictionary(g => g.Key, g => g.OrderBy(t => t.GetCustomAttribute<TableAttribute>() == null).First());
            _twins.TryGetValue(legacyType.Name, out Type twin);
            return twin;
        }

        public T AddWithIdentity<T>(T entity) where T : class
        {
            // This is a separate context built with keepIds, so its model does not treat Id as
            // generated, and its CacheKey keeps that model apart from the default one. The entity
            // ends up tracked by that context, which is disposed here, so this context does not
            // track it.
            using (ZennenexPosEntities context = new ZennenexPosEntities(_connectionString, true))
            {
                // This finds the store entity set whose type has T's name. Single throws if none
                // or more than one matches.
                EntitySet set = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace
                    .GetItems<EntityContainer>(DataSpace.SSpace).Single().BaseEntitySets.OfType<EntitySet>()
                    .Single(s => s.ElementType.Name == typeof(T).Name);
                // For example, a null schema and table FACTURE give [dbo].[FACTURE]. The set name
                // is used when the mapping gives no table.
                string table = "[" + (set.Schema ?? "dbo") + "].[" + (set.Table ?? set.Name) + "]";

                // EF would otherwise open and close the connection around each command, and
                // IDENTITY_INSERT lasts only for its session. Opening it here keeps both SET
                // commands and the insert on one session.
                context.Database.Connection.Open();
                // SQL Server allows IDENTITY_INSERT ON for only one table per session at a time.
                context.Database.ExecuteSqlCommand("SET IDENTITY_INSERT " + table + " ON");
                context.Set<T>().Add(entity);
                context.SaveChanges();
                context.Database.ExecuteSqlCommand("SET IDENTITY_INSERT " + table + " OFF");
            }
            return entity;
        }
    }
}
