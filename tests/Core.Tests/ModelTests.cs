using System;
using System.Collections.Generic;
using Xunit;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.SettingController.EntityModels;

namespace Core.Tests
{
    public class ModelTests
    {
        [Fact]
        public void AccountsLoadedTwiceCountOnceInASet()
        {
            var accounts = new HashSet<FullInfoAccount> { new FullInfoAccount { Id = 7 }, new FullInfoAccount { Id = 7 } };

            Assert.Single(accounts);
        }

        [Fact]
        public void BranchDownForMoreThanADayShowsTheDays()
        {
            var status = new BranchStatus { LastSuccessfullConnectionDate = DateTime.Now.AddHours(-25) };

            Assert.StartsWith("1.01:00:", status.ElapsedTimeAfterLastSuccessfullConnection);
        }

        [Fact]
        public void CopiedWareKeepsItsItemAndThirdServiceTax()
        {
            var copy = (Ware)new Ware { Id = 3, ItemId = 12, Service2TaxPercent = 9 }.Clone();

            Assert.True(copy.IsReadyToSale);
            Assert.Equal(9, copy.Service2TaxPercent);
        }

        [Fact]
        public void CopiedInvoiceKeepsItsTaxPercent()
        {
            var copy = (Facture)new Facture { Id = 5, TaxPercent = 9 }.Clone();

            Assert.Equal(9, copy.TaxPercent);
        }

        [Fact]
        public void ChangedRoundingTypeIsRaisedForSaving()
        {
            var settings = new GlobalSetting();
            GlobalSettingChangedEventArgs raised = null;
            settings.SettingChanged += (s, e) => raised = e;

            settings.RoundFacturePriceType = RoundPriceType.ToHigher;

            Assert.Equal(2133, raised?.SettingId);
            Assert.Equal(RoundPriceType.ToHigher, raised.NewValue);
        }
    }
}
