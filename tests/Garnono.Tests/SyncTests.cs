using System;
using System.Collections.Generic;
using System.Linq;
using Garnono.Business;
using Garnono.Common;
using Garnono.Core.Args;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier;
using Garnono.DataTier.DataService;
using Garnono.DataTier.Strategies;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;

namespace Garnono.Tests
{
    public class SyncTests
    {
        private static ZennenexInvoice Invoice(int branch, DateTime date, params (int ware, float amount, float price)[] lines)
        {
            var invoice = new ZennenexInvoice { BranchId = branch, Date = date, Description = "" };
            foreach (var l in lines)
                invoice.Items.Add(new ZennenexInvoiceItem(invoice) { WareId = l.ware, MerchandiseId = l.ware * 10, Amount = l.amount, UnitPrice = l.price, Description = "" });
            return invoice;
        }

        [Fact]
        public void AccumulationMergesABranchBusinessDayAndTheSameWareAtOnePrice()
        {
            var day = new DateTime(2024, 5, 4, 20, 0, 0);
            var factures = new[]
            {
                Invoice(1, day, (7, 1, 100), (8, 2, 50)),
                Invoice(1, day.AddHours(7), (7, 2, 100), (7, 1, 120)), // 03:00 next morning: same business day
                Invoice(2, day, (7, 1, 100)),
            }.Accumulate();

            Assert.Equal(2, factures.Count);
            var first = factures.Single(f => f.BranchId == 1);
            Assert.Equal(new[] { (70, 3f, 100f), (80, 2f, 50f), (70, 1f, 120f) },
                first.Items.Select(i => (i.MerchandiseID, i.Amount, i.UnitPrice)));
        }

        [Fact]
        public void DocumentLinesAddServiceAndDeliveryOnTheirMerchandisesOnlyWhenCharged()
        {
            var facture = new GarnonoFacture { ServicePrice = 300, ServiceAmount = 3, ServiceDiscountPrice = 30, ServiceTaxPrice = 24 };
            facture.Items.Add(new GarnonoFactureArticle { MerchandiseID = 70, Amount = 2, UnitPrice = 100 });

            var lines = ZennenexGarnonoDataService.GetDocumentLines(facture, 901, 902);

            Assert.Equal(2, lines.Count);
            Assert.Equal((901, 3f, 100f, 30f, 24f), (lines[1].MerchandiseID, lines[1].Amount, lines[1].UnitPrice, lines[1].Discount, lines[1].Tax));
        }

        [Fact]
        public void CodesSplitByLevelLengthsAndIncrementKeepsTheirWidth()
        {
            var code = "0100799".ToMerchandiseCode(new[] { 2, 3, 2, 0 });
            Assert.Equal(new[] { "01", "007", "99" }, new[] { code[0], code[1], code[2] });

            Assert.False(code.Increment());
            Assert.Equal("0100801", code.ToString());
        }

        [Fact]
        public void IncrementOfASingleLevelCodeAtItsMaximumGrowsThatLevel()
        {
            var code = new MerchandiseCode("99");
            Assert.True(code.Increment());
            Assert.Equal("100", code.ToString());

            var common = new Garnono.Common.Models.MerchandiseCode("99");
            Assert.True(common.Increment());
            Assert.Equal("100", common.ToString());
        }

        [Fact]
        public void FoodSyncStrategiesPairFoodsByMenuContainerOrByWare()
        {
            Connection.ZennenexDatabaseName = "Pos";
            var food = new ZennenexFood { MenuId = 3, WareId = 5 };

            var menuScript = FoodSyncStrategyFactory.GetFoodSyncStrategy(FoodSyncStrategyType.MenuContainer).DoSyncFood(food, 42);
            Assert.Contains("INSERT INTO Pos.dbo.GarnonoFood", menuScript);
            Assert.Matches(@"\(3\s*,5\s*,null\s*,42\)", menuScript);
            Assert.Equal("UPDATE Pos.dbo.WARE SET GarnonoId = 42 WHERE WARE_ID = 5",
                FoodSyncStrategyFactory.GetFoodSyncStrategy(FoodSyncStrategyType.Ware).DoSyncFood(food, 42));
            Assert.Throws<ArgumentOutOfRangeException>(() => FoodSyncStrategyFactory.GetFoodSyncStrategy(0));
        }

        [Fact]
        public void BranchSettingsShareTheGlobalKindsAndReadTheirOwnColumns()
        {
            var branch = SettingItemCollection.CreateBranchSettings();
            SettingItemCollection.GlobalSettings[SettingItemKind.UseAccumulatedFactures] = true;
            branch[SettingItemKind.GarnonoDbName] = "Acc1";

            Assert.Equal(true, branch[SettingItemKind.UseAccumulatedFactures]);
            Assert.Null(SettingItemCollection.CreateBranchSettings()[SettingItemKind.GarnonoDbName]);
            Assert.Throws<InvalidCastException>(() => branch[SettingItemKind.Customer] = "7");
            // The branches table holds no column for the shared-only kinds.
            Assert.DoesNotContain("UseSharedSettings", SettingItemKindHelper.GetBranchEnumNames());
            Assert.Contains("RoundingCostFloatingAccount", SettingItemKindHelper.GetBranchEnumNames());
        }

        [Fact]
        public void ConnectWithoutAConnectionStringReportsIt()
        {
            var proxy = new GarnonoSyncProxy(null, null, null);
            var ex = Assert.Throws<AppException>(() => proxy.Connect());
            Assert.Contains(AppExceptionCause.ConnectionStringError, ex.Message);
        }
    
        private class MaperRepository : ICyvetixAccountMaperRepository
        {
            public readonly List<string> Calls = new List<string>();
            public List<CyvetixAccountMaper> GetAllCyvetixAccountMaper() => null;
            public CyvetixAccountMaper GetCyvetixAccountMaperById(int id) => id == 1 ? new CyvetixAccountMaper { Id = 1 } : null;
            public CyvetixAccountMaper GetCyvetixAccountMaperByBranchId(int id) => null;
            public void UpdateCyvetixAccountMaper(CyvetixAccountMaper maper) => Calls.Add("update " + maper.Id);
            public void AddCyvetixAccountMaper(CyvetixAccountMaper maper) => Calls.Add("add " + maper.Id);
        }

        [Fact]
        public void AccountMapsAreUpdatedOnlyWhenTheirIdIsStored()
        {
            new ModuleInitializer().Initialize();
            var repository = new MaperRepository();
            DIContainer.Current.Kernel.Rebind<ICyvetixAccountMaperRepository>().ToConstant(repository);
            var facade = DIContainer.Current.Kernel.Get<IZennenexAccountMapperfacade>();

            foreach (var id in new[] { 1, 5, 0 })
                facade.AddOrUpdateCyvetixAccountMaper(new CyvetixAccountMaper { Id = id });

            Assert.Equal(new[] { "update 1", "add 5", "add 0" }, repository.Calls);
        }
    }
}
