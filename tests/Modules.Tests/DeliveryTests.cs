using System.Collections.Generic;
using System.Linq;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Modules.Tests
{
    public class DeliveryTests
    {
        /// <summary>
        /// The list backs only the members these tests reach; every other member throws, so a call
        /// the tests did not plan for fails loudly.
        /// </summary>
        private class Drivers : MemoryRepository<Driver>, IDriverRepository
        {
            public List<CourierDeliveryInfo> GetFactureOutputDeliveryInfo(int? driverId = null) { throw new System.NotSupportedException(); }
            public void UpdateFactureOutputState(int id, int factureOutputState, int factureId) { throw new System.NotSupportedException(); }
            public void AssignAllInvoicesToDriver(int driverId, List<int> notAssignInvoiceIdListToDriver) { throw new System.NotSupportedException(); }
            public void UpdateShapeAndLocation(int tableId, int locationX, int locationY, int shape) { throw new System.NotSupportedException(); }
        }
        private class Categories : MemoryRepository<DriverCategory>, IDriverCategoryRepository
        {
            public List<DriverCategory> GetAllFactureOutputKinds() { throw new System.NotSupportedException(); }
        }

        [Fact]
        public void StartBindsTheDeliveryServicesOverTheDeliveryRepositories()
        {
            Modules.Start();

            Assert.Equal("DriverService", Controller.GetService<IDriverService>().GetType().Name);
            Assert.Equal("DriverTrafficFactureService", Controller.GetService<IDriverTrafficFactureService>().GetType().Name);
            Assert.IsType<Zennenex.POS.Delivery.Data.SqlServer.RegionRepository>(Controller.GetService<IRegionRepository>());
            using (var context = new Zennenex.POS.Delivery.Data.SqlServer.DeliveryContext())
                Assert.Contains("Data Source=localhost", context.Database.Connection.ConnectionString);
        }

        [Fact]
        public void CourierLookupsKeepTheDeliveryGroupWhileFactureOutputsKeepEveryOne()
        {
            Modules.Start();
            // Type id 2 marks the courier group. Driver 1 is in it; driver 2, whose group is of
            // type 1, is not.
            var delivery = new DriverCategory { Id = 2, DriverCategoryTypeId = 2 };
            var tables = new DriverCategory { Id = 3, DriverCategoryTypeId = 1 };
            var drivers = new Drivers();
            drivers.Rows.Add(new Driver { Id = 1, DriverCategoryId = 2, DriverCategory = delivery });
            drivers.Rows.Add(new Driver { Id = 2, DriverCategoryId = 3, DriverCategory = tables });
            // Rebind replaces the SQL Server repository in the shared kernel. The kernel outlives
            // the test, so the in-memory list stays bound for any later test in the same run.
            DIContainer.Current.Kernel.Rebind<IDriverRepository>().ToConstant(drivers);
            var service = Controller.GetService<IDriverService>();

            // GetMany, GetSingle and GetAll keep only courier drivers, so driver 2 is invisible to
            // them; the FactureOutput methods see every driver.
            Assert.Equal(new[] { 1 }, service.GetMany(d => true).Select(d => d.Id));
            Assert.Null(service.GetSingle(d => d.Id == 2));
            Assert.Equal(new[] { 1 }, service.GetAll().Select(d => d.Id));
            Assert.Equal(new[] { 1, 2 }, service.GetManyFactureOutputs(d => true).Select(d => d.Id));
            Assert.Equal(2, service.GetSingleFactureOutput(d => d.Id == 2).Id);
        }

        [Fact]
        public void CourierLookupsGoByTheGroupTypeNotTheGroupId()
        {
            Modules.Start();
            var drivers = new Drivers();
            // Driver 1 is in group 2 but of type 1, and driver 2 is in group 5 of type 2. Only
            // driver 2 counts as a courier, which shows the filter reads the type and not the id.
            drivers.Rows.Add(new Driver { Id = 1, DriverCategoryId = 2, DriverCategory = new DriverCategory { Id = 2, DriverCategoryTypeId = 1 } });
            drivers.Rows.Add(new Driver { Id = 2, DriverCategoryId = 5, DriverCategory = new DriverCategory { Id = 5, DriverCategoryTypeId = 2 } });
            DIContainer.Current.Kernel.Rebind<IDriverRepository>().ToConstant(drivers);
            var service = Controller.GetService<IDriverService>();

            Assert.Equal(new[] { 2 }, service.GetMany(d => true).Select(d => d.Id));
        }

        [Fact]
        public void CategoryListsHoldOnlyCourierGroupsAlsoWithIncludePaths()
        {
            Modules.Start();
            var categories = new Categories();
            // Only category 2 is of the courier type.
            categories.Rows.Add(new DriverCategory { Id = 2, DriverCategoryTypeId = 2 });
            categories.Rows.Add(new DriverCategory { Id = 3, DriverCategoryTypeId = 1 });
            DIContainer.Current.Kernel.Rebind<IDriverCategoryRepository>().ToConstant(categories);
            var service = Controller.GetService<IDriverCategoryService>();

            Assert.Equal(new[] { 2 }, service.GetAll().Select(c => c.Id));
            // The include-path overload filters the same way as the plain one.
            Assert.Equal(new[] { 2 }, service.GetAll("Drivers").Select(c => c.Id));
            // GetAllFactureOutputKinds returns every category, courier or not.
            Assert.Equal(new[] { 2, 3 }, service.GetAllFactureOutputKinds().Select(c => c.Id));
        }
    }
}
