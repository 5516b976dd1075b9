/*
 * Entity Framework context for sales data. It picks a connection string when built, turns off
 * database initialization, and exposes DbSets for sales, reservation, console action, SMS and
 * online order tables, plus a few mapping rules in OnModelCreating. Deletes and most lookups call
 * stored procedures or a table function through Database.ExecuteSqlCommand and Database.SqlQuery,
 * which run at once on the context's connection instead of waiting for SaveChanges. The two
 * console action readers open their own SqlConnection from CurrentSettings.ConnectionString and
 * read columns by position. GetFactures passes its filters to GetBasicFacture and turns the result
 * into Facture objects with ConvertToInvoices.
 */
namespace Zennenex.POS.Sales.Data.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using global::Zennenex.Infrastructure.Data;
    using global::Zennenex.Infrastructure.DependencyInjection;
    using global::Zennenex.POS.Data.Context;
    using global::Zennenex.POS.Model.Delivery.EntityModels;
    using global::Zennenex.POS.Model.LegacyInventory.EntityModels;
    using global::Zennenex.POS.Model.Members.EntityModels;
    using global::Zennenex.POS.Model.Sales.DTO;
    using global::Zennenex.POS.Model.Sales.EntityModels;
    using global::Zennenex.POS.Model.SMS.EntityModels;
    using global::Zennenex.POS.SettingController.Business.Services;
    using global::Zennenex.Utility;

    public partial class SalesContext : BaseDbContext
    {
        /// <summary>
        /// Gets the connection string from the IConnectionStringProvider in the DI container. A
        /// plain new SalesContext() binds to this constructor rather than the bool overload,
        /// because C# prefers the overload that needs no default argument filled in.
        /// </summary>
        public SalesContext()
        {
            var connectionStringProvider = (IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider));
            var connectionString = connectionStringProvider.GetConnectionString();
            Database.Connection.ConnectionString = connectionString;
            // Passing null turns off EF's database initializer, so EF never creates or checks the
            // schema. The setting is stored per context type, so it holds for every SalesContext
            // built afterwards.
            Database.SetInitializer<SalesContext>(null);
        }

        public SalesContext(bool isService = false)
        {
            // With isService true the connection string comes from ConnectionUtility and the DI
            // container is not read. With false this matches the parameterless constructor.
            if (isService)
            {
                Database.Connection.ConnectionString = ConnectionUtility.ConnectionString;
            }
            else
            {
                var connectionStringProvider = (IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider));
                var connectionString = connectionStringProvider.GetConnectionString();
                Database.Connection.ConnectionString = connectionString;
            }


            Database.SetInitializer<SalesContext>(null);
        }

        public virtual System.Data.Entity.DbSet<Zennenex.POS.Model.Sales.EntityModels.BankPos> BankPoses { get; set; }
        public virtual System.Data.Entity.DbSet<Zennenex.POS.Model.Sales.EntityModels.QrNotification> QrNotifications { get; set; }
        public virtual System.Data.Entity.DbSet<Zennenex.POS.Model.Sales.EntityModels.MerchandBankPos> MerchandBankPoses { get; set; }
        public virtual System.Data.Entity.DbSet<Zennenex.POS.Model.Sales.EntityModels.BankPosTransaction> BankPosTransactions { get; set; }
        public virtual System.Data.Entity.DbSet<Zennenex.POS.Model.Sales.EntityModels.CompanyCard> CompanyCards { get; set; }
        public virtual DbSet<Description> Descriptions { get; set; }
        public virtual DbSet<Facture> Factures { get; set; }
        public virtual DbSet<FactureContainer> FactureContainers { get; set; }
        public virtual DbSet<FactureContainerDescription> FactureContainerDescriptions { get; set; }
        /// <summary>
        /// The property names say PreviousVersion while the entity types say LastVersion; LINQ
        /// queries must use the property names shown here.
        /// </summary>
        public virtual DbSet<FactureContainerLastVersion> FactureContainerPreviousVersions { get; set; }
        public virtual DbSet<FactureContainerDescriptionLastVersion> FactureContainerPreviousVersionDescriptions { get; set; }
        public virtual DbSet<FacturePreviousVersion> FacturePreviousVersions { get; set; }
        public virtual DbSet<FactureSourceType> FactureSourceTypes { get; set; }
        public virtual DbSet<Member> Members { get; set; }
        public virtual DbSet<Menu> Menus { get; set; }
        public virtual DbSet<Ware> Wares { get; set; }
        public virtual DbSet<CreditCard> CreditCards { get; set; }
        public virtual DbSet<CreditCardTransaction> CreditCardTransactions { get; set; }
        public virtual DbSet<ConsoleAction> ConsoleActions { get; set; }
        public virtual DbSet<ConsoleDefaultAction> ConsoleDefaultActions { get; set; }
        public virtual DbSet<ConsoleDefaultActionStep> ConsoleDefaultActionSteps { get; set; }
        public virtual DbSet<TempOrder> TempOrders { get; set; }
        public virtual DbSet<TempOrderItem> TempOrderItems { get; set; }
        public virtual DbSet<TempOrderItemDescription> TempOrderItemDescriptions { get; set; }
        public virtual DbSet<ReservationHistory> ReservationHistories { get; set; }
        public virtual DbSet<ReservationItemHistory> ReservationItemHistories { get; set; }
        public virtual DbSet<Reservation> Reservations { get; set; }
        public virtual DbSet<ReservationContainer> ReservationContainers { get; set; }
        public virtual DbSet<Driver> Drivers { get; set; }
        public virtual DbSet<ReservationCermonyType> ReservationCermonyTypes { get; set; }
        public virtual DbSet<SyncInfo> SyncInfos { get; set; }
        public virtual DbSet<PayOffInfoCashier> PayOffInfoCashiers { get; set; }
        public virtual DbSet<PayOffDetailCashier> PayOffDetailCashiers { get; set; }
        public virtual DbSet<PayOffInfoCashierHistory> PayOffInfoCashierHistorys { get; set; }
        public virtual DbSet<PayOffDetailCashierHistory> PayOffDetailCashierHistorys { get; set; }
        public virtual DbSet<SMS> SMSes { get; set; }
        public virtual DbSet<SMSGroup> SMSGroups { get; set; }

        public virtual DbSet<OnlineOrder> OnlineOrders { get; set; }
        public virtual DbSet<OnlineOrdersVelrabex> OnlineOrdersVelrabexs { get; set; }
        public virtual DbSet<OnlineOrderDetailDescription> OnlineOrderDetailDescriptions { get; set; }

        public virtual DbSet<BistPayBill> BistPayBills { get; set; }

        public virtual DbSet<InboundPhoneCalls> InboundPhoneCalls { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // A Facture's FactureSourceType is optional and linked by SourceTypeId, so a Facture
            // with a null SourceTypeId is valid, and FactureSourceType.Factures holds every
            // Facture pointing at that source type.
            modelBuilder.Entity<FactureSourceType>().HasMany(e => e.Factures).WithOptional(e => e.FactureSourceType).HasForeignKey(e => e.SourceTypeId);
            // Barcode maps to fixed-length non-Unicode text, so SQL Server stores it as char and
            // pads shorter values with trailing spaces to the column length.
            modelBuilder.Entity<Ware>().Property(e => e.Barcode).IsFixedLength().IsUnicode(false);
            // Reservations and Drivers are many-to-many through the join table
            // RESERVATION_FACTURE_OUTPUT, which has no entity class of its own. RESERVATION_ID
            // refers to the Reservation and FACTURE_OUTPUT_ID to the Driver. EF adds or removes
            // join rows when a Drivers collection changes and SaveChanges runs.
            modelBuilder.Entity<Reservation>().HasMany(s => s.Drivers).WithMany(c => c.Reservations).Map(cs =>
            {
                cs.MapLeftKey("RESERVATION_ID");
                cs.MapRightKey("FACTURE_OUTPUT_ID");
                cs.ToTable("RESERVATION_FACTURE_OUTPUT");
            });
        }

        public void DeleteFactureContainers(int factureId)
        {
            // The procedure runs at once, outside SaveChanges. Entities this context already
            // tracks are not updated, so loaded copies of deleted rows stay in the change tracker.
            // The row count returned by ExecuteSqlCommand is discarded.
            this.Database.ExecuteSqlCommand("exec dbo.DeleteFactureContainers @FactureId", new SqlParameter("@FactureId", factureId));
        }

        public void DeleteOnlineOrderDetails(int OnlineOrderId)
        {
            // Same pattern as DeleteFactureContainers. The id travels as a typed SqlParameter, not
            // as text joined into the command.
            this.Database.ExecuteSqlCommand("exec dbo.DeleteOnlineOrderDetails @OnlineOrderId", new SqlParameter("@OnlineOrderId", OnlineOrderId));
        }

        public OnlineOrderSourceInfo GetOnlineOrderSourceInfo(int factureId)
        {
            // Result columns are matched to OnlineOrderSourceInfo properties by name. The Select
            // then copies six of them into a new instance. FirstOrDefault reads only the first row
            // and returns null when the function returns none.
            return this.Database.SqlQuery <OnlineOrderSourceInfo>("SELECT * FROM GetOnlineInterface(@FactureId)", new SqlParameter("@FactureId", factureId))
                .Select(x => new OnlineOrderSourceInfo()
                {
                    OnlineInterfaceId = x.OnlineInterfaceId,
                    CustomerFriendlyName = x.CustomerFriendlyName,
                    OnlineOrderId = x.OnlineOrderId,
                    PaymentMethod = x.PaymentMethod,
                    CouponType = x.CouponType,
                    CouponTitle = x.CouponTitle
                }).FirstOrDefault();
        }

        public void DeleteFacturePreviousVersionContainers(int facturePreviousVersionId)
        {
            // Runs right away like the other delete helpers; pending changes in the context are
            // neither saved nor discarded.
            this.Database.ExecuteSqlCommand("exec dbo.DeleteFacturePreviousVersionContainers @FacturePreviousVersionId", new SqlParameter("@FacturePreviousVersionId", facturePreviousVersionId));
        }

        public void DeleteFacture(int id)
        {
            this.Database.ExecuteSqlCommand("exec dbo.DeleteFacture @FactureId", new SqlParameter("@FactureId", id));
        }

        public void DeleteReservation(int id)
        {
            this.Database.ExecuteSqlCommand("exec dbo.DeleteReservation @ReservationId", new SqlParameter("@ReservationId", id));
        }

        public void DeleteTempOrder(int id)
        {
            this.Database.ExecuteSqlCommand("exec dbo.DeleteTempOrder @tempOrderId", new SqlParameter("@tempOrderId", id));
        }

        public virtual List<SaloonFactureContainer> GetFactureContainers(int factureId)
        {
            // The parameter name leaves out the @ prefix; SqlClient still binds it to @FactureId
            // in the command text.
            var factureIdParameter = new SqlParameter("FactureId", factureId);
            return this.Database.SqlQuery<SaloonFactureContainer>("exec dbo.SalesGetFactureContainers @FactureId", factureIdParameter).ToList();
        }

        public virtual List<TableCategoryInfo> GetTableCategoriesInfo()
        {
            // Takes no parameters; the list is empty when the procedure returns no rows.
            return this.Database.SqlQuery<TableCategoryInfo>("exec dbo.SalesGetTableCategoriesInfo").ToList();
        }

        public virtual List<TableInfo> GetTablesInfo(int saloonId)
        {
            var saloonIdParameter = new SqlParameter("SaloonId", saloonId);
            return this.Database.SqlQuery<TableInfo>("exec dbo.SalesGetTablesInfo @SaloonId", saloonIdParameter).ToList();
        }

        public TableInfo GetTableInfo(int tableId)
        {
            var tableIdParameter = new SqlParameter("TableId", tableId);
            // Returns null when the procedure returns no row for tableId, so callers must check
            // for null.
            return this.Database.SqlQuery<TableInfo>("exec dbo.SalesGetTableInfo @TableId", tableIdParameter).FirstOrDefault();
        }

        public virtual FactureInfo GetFacturesInfo(int factureId)
        {
            var factureIdParameter = new SqlParameter("FactureId", factureId);
            return this.Database.SqlQuery<FactureInfo>("exec dbo.SalesGetFactureInfo @FactureId", factureIdParameter).FirstOrDefault();
        }

        public virtual List<int> GetFacturesOfTable(int tableId)
        {
            var tableIdParameter = new SqlParameter("TableId", tableId);
            // Each result row must hold a single column convertible to int; the values come back
            // in the order the procedure returns them.
            return this.Database.SqlQuery<int>("exec dbo.SalesGetFacturesOfTable @TableId", tableIdParameter).ToList();
        }

        public virtual bool IsExistFutureInvoice()
        {
            // Reading as bool? lets a NULL result or an empty result set both end up as false.
            return this.Database.SqlQuery<bool?>("exec dbo.FactureIsExistFuture").FirstOrDefault() ?? false;
        }

        public virtual List<ConsoleAction> GetAllConsoleActions()
        {
            // Uses a fresh connection from CurrentSettings.ConnectionString, not this context's
            // connection, so the call takes no part in any transaction the context has open.
            SqlConnection cn = new SqlConnection(CurrentSettings.ConnectionString);
            List<ConsoleAction> list = new List<ConsoleAction>();

            try
            {
                if (cn.State != ConnectionState.Open)
                {
                    cn.Open();
                }

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "ConsoleActionGetAll"; //--StoreProcedure
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = cn;

                // Columns are read by position. Columns 0 to 3 must never be NULL, because Convert
                // throws InvalidCastException on DBNull. Columns 4 to 6 have fallbacks.
                var r = cmd.ExecuteReader();

                while (r.Read())
                {
                    // A NULL in column 4 gives IsShow false, in column 5 gives ActionPriority 0,
                    // and in column 6 gives an empty Name.
                    list.Add(new ConsoleAction
                    {
                        ActionID = Convert.ToInt32(r[0]),
                        Message = r[1].ToString(),
                        ActionIndex = Convert.ToInt32(r[2]),
                        IsAsk = Convert.ToBoolean(r[3]),
                        IsShow = r[4] != DBNull.Value && Convert.ToBoolean(r[4]) == true,
                        ActionPriority = r[5] == DBNull.Value ? 0 : Convert.ToInt32(r[5]),
                        Name = r[6] == DBNull.Value ? "" : r[6].ToString()
                    });
                }

                r.Close();
                return list;
            }
            catch (Exception exc)
            {
                // The new exception carries only the original message; the original exception and
                // its stack trace are not attached.
                throw new Exception(exc.Message);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed either way.
                cn.Close();
            }
        }

        public virtual List<ConsoleDefaultAction> GetAllConsoleDefaultAction()
        {
            SqlConnection cn = new SqlConnection(CurrentSettings.ConnectionString);
            List<ConsoleDefaultAction> list = new List<ConsoleDefaultAction>();

            try
            {
                if (cn.State != ConnectionState.Open)
                {
                    cn.Open();
                }

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "ConsoleDefaultActionStepGetAll"; //--StoreProcedure
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = cn;

                // Each row is one step joined with its console action (columns 5 to 10) and its
                // default action (column 11 and the cda1 columns). Rows are grouped into one
                // ConsoleDefaultAction per default action id.
                var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    ConsoleDefaultActionStep consoleDefaultActionStep = new ConsoleDefaultActionStep();
                    consoleDefaultActionStep.StepID = Convert.ToInt32(r[0]);
                    consoleDefaultActionStep.ActionID = Convert.ToInt32(r[1]);
                    consoleDefaultActionStep.DefaultActionID = Convert.ToInt32(r[2]);
                    consoleDefaultActionStep.ActionIndex = Convert.ToInt32(r[3]);
                    consoleDefaultActionStep.IsAsk = Convert.ToBoolean(r[4]);
                    // A NULL or non-positive action id in column 5 means the step has no linked
                    // action. The step then gets an empty ConsoleAction instead of null, so
                    // callers can read its properties without a null check.
                    int cda2ActionID = r[5] == DBNull.Value ? 0 : Convert.ToInt32(r[5]);
                    if (cda2ActionID > 0)
                    {
                        consoleDefaultActionStep.ConsoleAction = new ConsoleAction
                        {
                            ActionID = Convert.ToInt32(r[5]),
                            Message = r[6]?.ToString(),
                            ActionIndex = Convert.ToInt32(r[7]),
                            IsAsk = Convert.ToBoolean(r[8]),
                            IsShow = r[9] != DBNull.Value && Convert.ToBoolean(r[9]) == true,
                            Name = r[10] == DBNull.Value ? "" : r[10].ToString()
                        };
                    }
                    else
                    {
                        consoleDefaultActionStep.ConsoleAction = new ConsoleAction();
                    }

                    // Example: rows whose cda1DefaultActionID values are 7, 7 and 9 give two
                    // entries. Entry 7 ends with two steps in row order and entry 9 with one. Each
                    // row scans the whole list, so the work grows with the number of rows times
                    // the number of groups.
                    if (list.Any(a => a.DefaultActionID == Convert.ToInt32(r["cda1DefaultActionID"])))
                    {
                        var defaultAction = list.FirstOrDefault(f => f.DefaultActionID == Convert.ToInt32(r["cda1DefaultActionID"]));

                        defaultAction.ConsoleDefaultActionSteps.Add(consoleDefaultActionStep);
                    }
                    else
                    {
                        // The new entry takes its id from column 2, while the lookup above uses
                        // cda1DefaultActionID. Both must hold the same value, or rows for the same
                        // default action will not be grouped together.
                        list.Add(new ConsoleDefaultAction()
                        {
                            DefaultActionID = Convert.ToInt32(r[2]),
                            ConsoleMode = Convert.ToInt32(r[11]),
                            DefaultActionTitle = r["cda1DefaultActionTitle"].ToString(),
                            IsAsk = r["cda1IsAsk"] != DBNull.Value && Convert.ToBoolean(r["cda1IsAsk"]) == true ? true : false,
                            ConsoleDefaultActionSteps = new List<ConsoleDefaultActionStep>() { consoleDefaultActionStep }
                        });
                    }
                }

                r.Close();
                return list;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
            finally
            {
                cn.Close();
            }
        }

        public virtual List<Facture> GetFactures(DateTime? fromDate, DateTime? toDate, string serviceType,
            int? sourceType, bool? isPaidOff, bool? isDebit, int? fromId, int? toId, bool? isDeleted, string outputIds,
            int index, int take, bool? isDelivered, int? memberId, int? userId, int? branchId, string memberName, bool? factureOnTable, int? factureNumber, string memberKindTitle = null)
        {
            // Passes all filters on unchanged and in the same order, including memberKindTitle,
            // which defaults to null.
            var customFactureWithRelatedEntities = GetBasicFacture(fromDate, toDate, serviceType, sourceType, isPaidOff, isDebit, fromId,
                toId, isDeleted, outputIds, index, take, isDelivered, memberId, userId, branchId, memberName, factureOnTable, factureNumber, memberKindTitle);
            return ConvertToInvoices(customFactureWithRelatedEntities);
        }
    }
}
