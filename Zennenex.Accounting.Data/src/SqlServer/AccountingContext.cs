/*
 * Gives Entity Framework access to the accounting tables by exposing one DbSet per accounting
 * entity, mapping the one-to-many links between them and adding three raw database calls that run
 * stored procedures. The EF connection string comes from a provider that the DI container resolves
 * at construction. The two total methods instead open their own SqlConnection from
 * CurrentSettings.ConnectionString and never touch the context's connection. The repositories in
 * this folder reach these calls through their Context and dispose it afterwards.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Accounting.EntityModels;
using System;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.Entity;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.Accounting.Data.SqlServer
{
    public class AccountingContext : BaseDbContext
    {
        /// <summary>
        /// An IConnectionStringProvider must be registered in the DI container before any context
        /// is built, and the string it returns replaces the connection's current string.
        /// </summary>
        public AccountingContext()
        {
            var connectionString = ((IConnectionStringProvider)DIContainer.Current.Kernel
                .GetService(typeof(IConnectionStringProvider)))
                .GetConnectionString();
            this.Database.Connection.ConnectionString = connectionString;
            // Passing null turns off EF database initialization for this context type, so EF
            // neither creates nor checks the schema and the tables must already exist.
            Database.SetInitializer<AccountingContext>(null);
        }

        public virtual DbSet<Account> Accounts { get; set; }
        public virtual DbSet<AccountType> AccountTypes { get; set; }
        public virtual DbSet<AccountingBill> AccountingBills { get; set; }
        public virtual DbSet<Article> Articles { get; set; }
        public virtual DbSet<FinancialYear> FinancialYears { get; set; }
        public virtual DbSet<FullInfoAccount> FullInfoAccounts { get; set; }
        public virtual DbSet<CheckStatus> CheckStatuses { get; set; }
        public virtual DbSet<ReceiptBill> ReceiptBills { get; set; }
        public virtual DbSet<IncomingCheck> IncomingChecks { get; set; }
        public virtual DbSet<PaymentBill> PaymentBills { get; set; }
        public virtual DbSet<OutGoingCheck> OutGoingChecks { get; set; }
        /// <summary>
        /// Deletes through the stored procedure in one parameterized command, and because it
        /// bypasses change tracking, Article entities already loaded in this context still appear
        /// present afterwards.
        /// </summary>
        public void DeleteArticles(int articleTypeId, int foreignId)
        {
            this.Database.ExecuteSqlCommand("exec dbo.AccountingDeleteArticles @ArticleTypeId, @ForeignId",
                new SqlParameter("@ArticleTypeId", articleTypeId),
                new SqlParameter("@ForeignId", foreignId));
        }

        /// <summary>
        /// Every relationship below except the account hierarchy turns off cascade delete in the
        /// model, so removing an Account, AccountType, AccountingBill or FinancialYear does not
        /// delete its dependents through EF.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Accounts form a tree in which ParentId is optional, so a null ParentId marks a root
            // account and ChildAccounts holds the accounts that point back at it.
            modelBuilder.Entity<Account>().HasMany(e => e.ChildAccounts)
                .WithOptional(e => e.ParentAccount).HasForeignKey(e => e.ParentId);

            modelBuilder.Entity<Account>().HasMany(e => e.Articles)
                .WithRequired(e => e.Account).WillCascadeOnDelete(false);

            modelBuilder.Entity<AccountType>().HasMany(e => e.Accounts)
                .WithRequired(e => e.AccountType).WillCascadeOnDelete(false);

            modelBuilder.Entity<AccountingBill>().HasMany(e => e.Articles)
                .WithRequired(e => e.AccountingBill).WillCascadeOnDelete(false);

            modelBuilder.Entity<FinancialYear>().HasMany(e => e.AccountingBills)
                .WithRequired(e => e.FinancialYear).WillCascadeOnDelete(false);
        }

        /// <summary>
        /// Runs the stored procedure and returns its scalar as an int. A SQL NULL comes back as
        /// DBNull, whose ToString is empty, so the method returns 0, while a scalar of 1500 returns
        /// 1500.
        /// </summary>
        public int GetTotalPaymentBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim, int userId,
            bool hasMemberLim, int memberId)
        {
            SqlConnection sqlCon = new SqlConnection(CurrentSettings.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand("GET_TOTAL_PAYMENT_BILL_PRICE", sqlCon);
            sqlCmd.CommandType = CommandType.StoredProcedure;
            sqlCmd.Parameters.AddWithValue("@hasDateLim", hasDateLim);
            sqlCmd.Parameters.AddWithValue("@fromDate", fromDate);
            sqlCmd.Parameters.AddWithValue("@toDate", toDate);
            sqlCmd.Parameters.AddWithValue("@hasUserLim", hasUserLim);
            sqlCmd.Parameters.AddWithValue("@userId", userId);
            sqlCmd.Parameters.AddWithValue("@hasMemberLim", hasMemberLim);
            sqlCmd.Parameters.AddWithValue("@memberId", memberId);
            // A newly created connection is closed, so this opens it on every call. The open sits
            // before the try, so a failed open surfaces with its own exception type and the
            // finally never runs.
            if (sqlCon.State != System.Data.ConnectionState.Open)
            {
                sqlCon.Open();
            }

            try
            {
                var res = sqlCmd.ExecuteScalar().ToString();
                if (!string.IsNullOrEmpty(res))
                {
                    return Convert.ToInt32(res);
                }
                return 0;
            }
            catch (Exception e)
            {
                // Any failure inside the try, such as a result like "12.5" that Convert.ToInt32
                // cannot parse, reaches callers as a plain Exception carrying only the original
                // message.
                throw new Exception(e.Message);
            }
            finally
            {
                // This runs on success and on failure alike, so the connection is released once
                // the scalar has been read or the read has failed.
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Follows the same steps as GetTotalPaymentBill against the receipt procedure, including
        /// returning 0 when the result is SQL NULL.
        /// </summary>
        public int GetTotalReceiptBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim, int userId,
            bool hasMemberLim, int memberId)
        {
            SqlConnection sqlCon = new SqlConnection(CurrentSettings.ConnectionString);
            SqlCommand sqlCmd = new SqlCommand("GET_TOTAL_RECEIPT_BILL_PRICE", sqlCon);
            sqlCmd.CommandType = CommandType.StoredProcedure;
            sqlCmd.Parameters.AddWithValue("@hasDateLim", hasDateLim);
            sqlCmd.Parameters.AddWithValue("@fromDate", fromDate);
            sqlCmd.Parameters.AddWithValue("@toDate", toDate);
            sqlCmd.Parameters.AddWithValue("@hasUserLim", hasUserLim);
            sqlCmd.Parameters.AddWithValue("@userId", userId);
            sqlCmd.Parameters.AddWithValue("@hasMemberLim", hasMemberLim);
            sqlCmd.Parameters.AddWithValue("@memberId", memberId);
            if (sqlCon.State != System.Data.ConnectionState.Open)
            {
                sqlCon.Open();
            }
            // Stays 0 unless the scalar converts, which is what the empty-result case returns.
            int totalReceiptBill = 0;
            try
            {
                var res = sqlCmd.ExecuteScalar().ToString();
                if (!string.IsNullOrEmpty(res))
                {
                    totalReceiptBill = Convert.ToInt32(res);
                }
                return totalReceiptBill;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                sqlCon.Close();
            }
        }
    }
}
