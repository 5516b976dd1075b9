/*
 * Wraps an Entity Framework database-first context whose model comes from the CSDL, SSDL and MSL
 * resources embedded in this assembly. It exposes three stored-function imports as typed methods.
 * Each method turns its nullable arguments into ObjectParameter instances, giving a null argument
 * a parameter that carries only its CLR type. It then asks the underlying ObjectContext to run the
 * named function and map the rows to DataFacture or DataFactureContainer.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using Zennenex.Reporting.POS.FactureOverviewReport.Model;

namespace Zennenex.Reporting.POS.FactureOverviewReport.Data
{
    public class FactureOverviewReportEntities : DbContext
    {
        /// <summary>
        /// The {0} placeholder takes the plain provider connection string, which sits inside double
        /// quotes in the EF connection string, so that value must not itself contain a double
        /// quote.
        /// </summary>
        private const string connectionStringScheme = "metadata=res://Zennenex.Reporting.POS.FactureOverviewReport/Model.FactureOverviewReportModel.csdl|res://Zennenex.Reporting.POS.FactureOverviewReport/Model.FactureOverviewReportModel.ssdl|res://Zennenex.Reporting.POS.FactureOverviewReport/Model.FactureOverviewReportModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0}\"";

        public FactureOverviewReportEntities(string connectionString)
            : base(string.Format(connectionStringScheme, connectionString))
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops the context from ever being built by code-first conventions; the
            // mapping must come from the embedded metadata named in connectionStringScheme.
            throw new UnintentionalCodeFirstException();
        }

        public virtual ObjectResult<DataFacture> GetDataFacture(Nullable<int> branchId, Nullable<System.DateTime> fromDate, Nullable<System.DateTime> toDate, Nullable<int> fromFactureId, Nullable<int> toFactureId, Nullable<bool> isPaidOff, Nullable<bool> isDeleted, Nullable<bool> isDebit, Nullable<bool> hasDateLim)
        {
            // A null argument becomes a parameter with a type but no value, which the function
            // receives as a database null; branchId = 5 sends 5, while null sends a typed null
            // int.
            var branchIdParameter = branchId.HasValue ?
                new ObjectParameter("BranchId", branchId) :
                new ObjectParameter("BranchId", typeof(int));

            var fromDateParameter = fromDate.HasValue ?
                new ObjectParameter("FromDate", fromDate) :
                new ObjectParameter("FromDate", typeof(System.DateTime));

            var toDateParameter = toDate.HasValue ?
                new ObjectParameter("ToDate", toDate) :
                new ObjectParameter("ToDate", typeof(System.DateTime));

            var fromFactureIdParameter = fromFactureId.HasValue ?
                new ObjectParameter("FromFactureId", fromFactureId) :
                new ObjectParameter("FromFactureId", typeof(int));

            var toFactureIdParameter = toFactureId.HasValue ?
                new ObjectParameter("ToFactureId", toFactureId) :
                new ObjectParameter("ToFactureId", typeof(int));

            var isPaidOffParameter = isPaidOff.HasValue ?
                new ObjectParameter("IsPaidOff", isPaidOff) :
                new ObjectParameter("IsPaidOff", typeof(bool));

            var isDeletedParameter = isDeleted.HasValue ?
                new ObjectParameter("IsDeleted", isDeleted) :
                new ObjectParameter("IsDeleted", typeof(bool));

            var isDebitParameter = isDebit.HasValue ?
                new ObjectParameter("IsDebit", isDebit) :
                new ObjectParameter("IsDebit", typeof(bool));

            var hasDateLimParameter = hasDateLim.HasValue ?
                new ObjectParameter("HasDateLim", hasDateLim) :
                new ObjectParameter("HasDateLim", typeof(bool));

            // The function name and parameter names must match the function import in the embedded
            // model; the returned ObjectResult belongs to this context and can be enumerated once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<DataFacture>("GetDataFacture", branchIdParameter, fromDateParameter, toDateParameter, fromFactureIdParameter, toFactureIdParameter, isPaidOffParameter, isDeletedParameter, isDebitParameter, hasDateLimParameter);
        }

        /// <summary>
        /// Same pattern as GetDataFacture, with only branch and date-range parameters, and it
        /// returns item rows rather than facture rows.
        /// </summary>
        public virtual ObjectResult<DataFactureContainer> GetDataFactureContainer(Nullable<int> branchId, Nullable<System.DateTime> fromDate, Nullable<System.DateTime> toDate)
        {
            var branchIdParameter = branchId.HasValue ?
                new ObjectParameter("BranchId", branchId) :
                new ObjectParameter("BranchId", typeof(int));

            var fromDateParameter = fromDate.HasValue ?
                new ObjectParameter("FromDate", fromDate) :
                new ObjectParameter("FromDate", typeof(System.DateTime));

            var toDateParameter = toDate.HasValue ?
                new ObjectParameter("ToDate", toDate) :
                new ObjectParameter("ToDate", typeof(System.DateTime));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<DataFactureContainer>("GetDataFactureContainer", branchIdParameter, fromDateParameter, toDateParameter);
        }

        /// <summary>
        /// Fetches the item rows of one facture in one branch.
        /// </summary>
        public virtual ObjectResult<DataFactureContainer> GetDataFactureContainerSingle(Nullable<int> branchId, Nullable<int> factureId)
        {
            var branchIdParameter = branchId.HasValue ?
                new ObjectParameter("BranchId", branchId) :
                new ObjectParameter("BranchId", typeof(int));

            // A call through ReportController always has a factureId, so the typed-null branch
            // applies only to other callers.
            var factureIdParameter = factureId.HasValue ?
                new ObjectParameter("FactureId", factureId) :
                new ObjectParameter("FactureId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<DataFactureContainer>("GetDataFactureContainerSingle", branchIdParameter, factureIdParameter);
        }
    }
}
