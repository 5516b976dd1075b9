using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.TempFactures.Model;
using Zennenex.POS.Sales.Business.Services;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.SettingController.Business.Services;

namespace Modules.Tests
{
    public class SalesTests
    {
        private class SaloonView : ISaloonViewRepository
        {
            public List<TableInfo> Tables = new List<TableInfo>();
            public List<FactureInfo> Factures = new List<FactureInfo>();
            public List<TableCategoryInfo> GetTableCategoriesInfo() { throw new NotSupportedException(); }
            public List<TableInfo> GetTablesInfo(int saloonId) { return Tables; }
            public List<SaloonFactureContainer> GetFactureContainers(int factureId) { return new List<SaloonFactureContainer>(); }
            public FactureInfo GetFacturesInfo(int factureId) { return Factures.Single(f => f.FactureId == factureId); }
            public List<int> GetFacturesOfTable(int tableId) { return Factures.Where(f => f.TableId == tableId).Select(f => f.FactureId).ToList(); }
            public TableInfo GetTableInfo(int tableId) { throw new NotSupportedException(); }
        }

        private static FactureContainer Row(int unitPrice, int quantity, bool serviceTax, params int[] extras)
        {
            var row = new FactureContainer { UnitPrice = unitPrice, Quantity = quantity, Ware = new Ware { UseFactureServiceTax = serviceTax, UseFactureTax = true, TaxPercent = 9 } };
            foreach (var price in extras)
                row.FactureContainerDescriptions.Add(new FactureContainerDescription { Description = new Description { Price = price } });
            return row;
        }

        [Fact]
        public void StartBindsTheSalesSaloonAndTempInvoiceServices()
        {
            Modules.Start();

            Assert.IsType<FactureService>(Controller.GetService<IFactureService>());
            Assert.IsType<MerchandBankPosService>(Controller.GetService<IMerchandBankPosService>());
            Assert.Equal("InboundPhoneCallsService", Controller.GetService<IInboundPhoneCallsService>().GetType().Name);
            Assert.Equal("PagerService", Controller.GetService<Zennenex.POS.Saloon.Business.Shared.IPagerService>().GetType().Name);
            Assert.Equal("TempFactureService", Controller.GetService<Zennenex.POS.TempFactures.Business.Shared.ITempFactureService>().GetType().Name);
        }

        [Fact]
        public void InvoiceTotalsAddServiceTaxAndSpreadAFlatDiscountOverTheRows()
        {
            Modules.Start();
            var facture = new Facture { ServiceTaxPercent = 10, DiscountPercent = 0, DiscountPrice = 300, TaxPercent = 9 };
            facture.FactureContainers.Add(Row(1000, 2, true, 100));
            facture.FactureContainers.Add(Row(500, 1, false));

            Controller.GetService<IFactureService>().CalculateTotalPayment(facture);

            Assert.Equal(2500, facture.WaresTotalPrice);
            Assert.Equal(200, facture.DescriptionsTotalPrice);
            Assert.Equal(220, facture.ServiceTaxPrice);
            Assert.Equal(300, facture.DiscountPrice);
            Assert.Equal(new int?[] { 249, 51 }, facture.FactureContainers.Select(r => r.DiscountPrice));
            Assert.Equal(new double?[] { -2, -1 }, facture.FactureContainers.Select(r => r.Quantity));
            // Tax and rounding are off while the SETTINGS table is not read.
            Assert.False(CurrentSettings.IsTaxEnabled);
            Assert.Equal(0, facture.TaxPrice);
            Assert.Equal(0, facture.RoundedPrice);
            Assert.Equal(2620, facture.TotalPrice);
        }

        [Fact]
        public void PercentDiscountAlsoDiscountsTheDeliveryFee()
        {
            Modules.Start();
            var facture = new Facture { ServiceTaxPercent = 0, DiscountPercent = 10, DeliveryPaymentPrice = 200 };
            facture.FactureContainers.Add(Row(1000, 1, false));

            Controller.GetService<IFactureService>().CalculateTotalPayment(facture);

            Assert.Equal(20, facture.DeliveryPaymentDiscountPrice);
            Assert.Equal(120, facture.DiscountPrice);
            Assert.Equal(1080, facture.TotalPrice);
        }

        [Fact]
        public void CategoryDiscountOfAHundredOrLessStaysAnAmount()
        {
            Modules.Start();
            var facture = new Facture { ServiceTaxPercent = 0, DiscountPercent = 0, DiscountPrice = 0 };
            var row = Row(500, 1, false);
            row.DefaultWareCategoryDiscountPercent = 10;
            row.DiscountPrice = 50;
            facture.FactureContainers.Add(row);

            Controller.GetService<IFactureService>().CalculateTotalPayment(facture);

            Assert.Equal(50, row.DiscountPrice);
            Assert.Equal(10, row.DiscountPercent.Value, 6);
        }

        [Fact]
        public void CounterAndTakeAwayTablesHoldNoInvoiceWhileMovingATableGoesToSqlServer()
        {
            Modules.Start();
            CurrentSettings.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True;Connect Timeout=2";
            var service = Controller.GetService<IFactureService>();

            Assert.Equal(0, service.GetInvoiceOnTable(1).Id);
            Assert.Equal(0, service.GetInvoiceOnTable(10000).Id);
            Assert.ThrowsAny<System.Data.Common.DbException>(() => service.ChangeTableOfFacture(5, 7, true, false));
        }

        [Fact]
        public void PayOffRefusesAnUnsavedRowBeforeTheDatabase()
        {
            Modules.Start();
            var facture = new Facture { Id = 5 };
            facture.FactureContainers.Add(new FactureContainer { Id = 0 });

            var error = Assert.Throws<Exception>(() => Controller.GetService<IFactureService>().PayOffFacture(facture));
            Assert.Contains("شناسه محصول فاکتور نامعتبر", error.Message);
        }

        [Fact]
        public void SaloonViewShowsEachTableOnceWithItsInvoicesSummedFromTheEarliest()
        {
            var repository = new SaloonView();
            repository.Tables.Add(new TableInfo { TableId = 1, TotalPrice = 100, Date = new DateTime(2024, 1, 1, 10, 0, 0) });
            repository.Tables.Add(new TableInfo { TableId = 2, TotalPrice = 40, Date = new DateTime(2024, 1, 1, 11, 0, 0) });
            repository.Tables.Add(new TableInfo { TableId = 1, TotalPrice = 50, Date = new DateTime(2024, 1, 1, 9, 30, 0) });

            var tables = new SaloonViewService(repository).GetTablesInfo(3);

            Assert.Equal(new[] { 1, 2 }, tables.Select(t => t.TableId));
            Assert.Equal(150, tables[0].TotalPrice);
            Assert.Equal(new DateTime(2024, 1, 1, 9, 30, 0), tables[0].Date);
        }

        [Fact]
        public void TableWhoseInvoicesHaveDifferentTaxPercentsShowsNone()
        {
            var repository = new SaloonView();
            repository.Factures.Add(new FactureInfo { TableId = 4, FactureId = 1, TaxPercent = 0, TotalPrice = 100 });
            repository.Factures.Add(new FactureInfo { TableId = 4, FactureId = 2, TaxPercent = 9, TotalPrice = 109 });

            var info = new SaloonViewService(repository).GetAllFacturesContainers(4).Item2;

            Assert.Equal(0, info.TaxPercent);
            Assert.Equal(209, info.TotalPrice);
        }

        [Fact]
        public void TempInvoiceIsFoundAndDeletedByItsServerId()
        {
            Modules.Start();
            var drafts = new TempFactures();
            drafts.Rows.Add(new TempFacture { Id = 1, ServerId = 40 });
            drafts.Rows.Add(new TempFacture { Id = 2, ServerId = 41 });
            DIContainer.Current.Kernel.Rebind<Zennenex.POS.TempFactures.Data.Shared.ITempFactureRepository>().ToConstant(drafts);
            var service = Controller.GetService<Zennenex.POS.TempFactures.Business.Shared.ITempFactureService>();

            Assert.Equal(2, service.GetByServerId(41).Id);
            service.DeleteByServerId(40);
            Assert.Equal(new[] { 2 }, drafts.Rows.Select(r => r.Id));
        }

        private class TempFactures : MemoryRepository<TempFacture>, Zennenex.POS.TempFactures.Data.Shared.ITempFactureRepository { }
    }
}
