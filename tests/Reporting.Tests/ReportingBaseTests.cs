using System;
using Zennenex.Reporting.Base.Business;
using Zennenex.Reporting.Base.Model;
using Xunit;

namespace Reporting.Tests
{
    public class ReportingBaseTests
    {
        class Sale : EntityBase
        {
            public int? BranchId { get; set; }
        }

        [Fact]
        public void FilterIndexer_SetsOnlyRegisteredNames()
        {
            var filters = new FilterCollectionBase();
            filters.Filters.Add(new Filter { Name = "BranchId" });
            filters["BranchId"] = 3;
            Assert.Equal(3, filters["BranchId"]);
            Assert.Throws<Exception>(() => filters["branchid"] = 4);
        }

        [Fact]
        public void EntityIndexer_ReadsAndWritesPropertiesByName()
        {
            var sale = new Sale();
            sale["BranchId"] = 7;
            Assert.Equal(7, sale.BranchId);
            Assert.Throws<Exception>(() => sale["Missing"]);
        }
    }
}
