using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.ControlCenter.Business.Services.Client;
using Zennenex.POS.ControlCenter.Business.Services.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.ControlCenter.Host;
using Zennenex.POS.Model.ControlCenter.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.SettingController.Data.Shared;

namespace ControlCenter.Tests
{
    /// <summary>
    /// In-memory settings with no rows, so no central office account is configured. The two extra
    /// members return fixed defaults.
    /// </summary>
    public class SettingRepository : ListRepository<Setting>, ISettingRepository
    {
        public int GetActiveFinancialYearId() { return 0; }
        public string GetDatabaseVersion() { return null; }
    }
    /// <summary>
    /// In-memory shipment store. The tests inspect its Rows after an update.
    /// </summary>
    public class ChargeBranchStockRepository : ListRepository<ControlCenterChargeBranchStock>, IControlCenterChargeBranchStockRepository { }

    public class BranchStockUpdaterTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so rows added in one test never reach
        /// another.
        /// </summary>
        readonly ChargeBranchStockRepository _stocks = new ChargeBranchStockRepository();

        // The branch host's service over the saver the module binds, on in-memory settings (no
        // central office account set) and shipments.
        BranchStockUpdaterService Updater()
        {
            ((IServiceInitializer)new Zennenex.POS.ControlCenter.Business.ModuleInitializer()).Initialize();
            var settings = new SettingControllerService(new SettingRepository());
            var stockService = new ControlCenterChargeBranchStockService(null, null, settings, _stocks);
            // Single() throws if the saver gains a second public constructor.
            var ctor = typeof(DataChargeBranchSaverService).GetConstructors().Single();
            // Only the stock-service parameter is filled. Every other dependency is passed as
            // null.
            var args = ctor.GetParameters().Select(p => p.ParameterType == typeof(IControlCenterChargeBranchStockService) ? (object)stockService : null).ToArray();
            // This must follow the module's Initialize, or that binding would replace this
            // instance. The updater resolves the saver from the container.
            DIContainer.Current.Kernel.Rebind<IDataChargeBranchSaverService>().ToConstant((DataChargeBranchSaverService)ctor.Invoke(args));
            return new BranchStockUpdaterService();
        }

        static ControlCenterChargeBranchStockDto Shipment()
        {
            // Id 7 is the same value as the ServerEntityId seeded in the duplicate test. The item
            // list is empty, not null.
            return new ControlCenterChargeBranchStockDto { Id = 7, ControlCenterChargeBranchStockItems = new List<ControlCenterChargeBranchStockItemDto>() };
        }

        [Fact]
        public void ChargedStockWithoutCentralOfficeAccountIsRefusedBeforeAnythingIsSaved()
        {
            var result = Updater().UpdateControlCenterChargeBranchStocks(Shipment());

            Assert.False(result.IsSucceed);
            Assert.Contains("حساب دفتر مرکزی", result.ErrorMessage);
            // No row stored shows the refusal came before any save.
            Assert.Empty(_stocks.Rows);
        }

        [Fact]
        public void ShipmentReceivedAgainIsSkipped()
        {
            // An existing row with ServerEntityId 7 marks shipment 7 as already received.
            _stocks.Add(new ControlCenterChargeBranchStock { ServerEntityId = 7 });

            Assert.True(Updater().UpdateControlCenterChargeBranchStocks(Shipment()).IsSucceed);
            // This succeeds with no central office account set, so the duplicate check runs before
            // the account check.
            Assert.Single(_stocks.Rows);
        }
    }
}
