/*
 * Builds the report data by passing the current filter values to the entity context's
 * stored-function calls and turning each result into a list. The connection string provider is
 * resolved once, from the DI container, in the constructor. A fresh context is created for every
 * query, so callers set Filters before calling GetDataFacture.
 */
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.Data;
using Zennenex.Reporting.Base.Business;
using Zennenex.Reporting.POS.FactureOverviewReport.Data;
using Zennenex.Reporting.POS.FactureOverviewReport.Model;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.Reporting.POS.FactureOverviewReport.Business
{
    public class ReportController : ReportControllerBase<FilterCollection>
    {
        /// <summary>
        /// Created once per controller, so values set through Filters persist across calls.
        /// </summary>
        private FilterCollection _filters;
        public override FilterCollection Filters => _filters;
        public override string ReportName => "FactureOverviewReport";
        private IConnectionStringProvider _connectionStringProvider;

        public ReportController()
            : base()
        {
            _filters = new FilterCollection();
            _connectionStringProvider = (IConnectionStringProvider)((System.IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(IConnectionStringProvider));
        }

        public List<DataFacture> GetDataFacture()
        {
            // ToList reads the whole ObjectResult at once, because that result can be enumerated
            // only once and is tied to the context created on this line.
            return new FactureOverviewReportEntities(_connectionStringProvider.GetConnectionString()).GetDataFacture(Filters.BranchId, Filters.FromDate, Filters.ToDate, Filters.FromFactureId, Filters.ToFactureId, Filters.IsPaidOff, Filters.IsDeleted, Filters.IsDebit, Filters.HasDateLim).ToList<DataFacture>();
        }

        /// <summary>
        /// Ignores Filters; branch and facture come in directly, and the non-nullable factureId
        /// always reaches the stored function with a value.
        /// </summary>
        public List<DataFactureContainer> GetDataFactureContainerSingle(int? branchId, int factureId)
        {
            return new FactureOverviewReportEntities(_connectionStringProvider.GetConnectionString()).GetDataFactureContainerSingle(branchId, factureId).ToList<DataFactureContainer>();
        }
    }
}
