using System;
using Ninject;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Reporting.POS.FactureOverviewReport.Business;
using Zennenex.Reporting.POS.FactureOverviewReport.Model;
using Xunit;

namespace Reporting.Tests
{
    public class ReportingBaseTests
    {
        [Fact]
        public void FactureOverviewFilters_ReadAndWriteOnlyRegisteredNames()
        {
            // The controller takes its connection provider from the container, so the rebind must
            // come before it is constructed.
            DIContainer.Current.Kernel.Rebind<IConnectionStringProvider>().ToConstant(new ConnectionStringProvider());
            var filters = new ReportController().Filters;

            filters.BranchId = 3;
            // The indexer and the property read the same value.
            Assert.Equal(3, filters["BranchId"]);
            // An unset nullable filter reads null, but an unset FromDate throws instead.
            Assert.Null(filters.IsPaidOff);
            Assert.Throws<NullReferenceException>(() => filters.FromDate);
            // Names are case-sensitive: "branchId" is not registered and throws.
            Assert.Throws<Exception>(() => filters["branchId"] = 4);
        }

        [Fact]
        public void EntityIndexer_ReadsAndWritesPropertiesByName()
        {
            var row = new DataFacture();
            row["BranchName"] = "Center";
            Assert.Equal("Center", row.BranchName);
            // Unknown property names throw rather than returning null.
            Assert.Throws<Exception>(() => row["Missing"]);
        }
    }
}
