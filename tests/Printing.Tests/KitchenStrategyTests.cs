using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.PrintController;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies;
using Zennenex.POS.SettingController.Business.Services;

namespace Printing.Tests
{
    public class KitchenStrategyTests
    {
        /// <summary>The mixed custom ticket as the controller runs it; the places of each entry it selects rows for are kept.</summary>
        private class MixedCustomJob : MixedCustomOrderPrintStrategy
        {
            public MixedCustomJob(IPrintControllerContext context) : base(context) { }
            public readonly List<int[]> SelectedPlaces = new List<int[]>();

            /// <summary>
            /// Places are recorded before the base runs, so the list shows every entry the print
            /// reached, including one that selects nothing.
            /// </summary>
            protected override void SelectAffectedFactureContainers(MixedOrderTokenParseResult tokenParseResult = null)
            {
                SelectedPlaces.Add(tokenParseResult.giveFoodPlaceIds);
                base.SelectAffectedFactureContainers(tokenParseResult);
            }
        }

        /// <summary>
        /// Wares 10 and 13 sit in places 1 and 2, one line of quantity 1 each. Built twice, the
        /// current and previous versions are equal, so in new-items-only mode no line is new.
        /// </summary>
        private static MultiFolderDataSet Order()
        {
            var ds = new MultiFolderDataSet();
            foreach (var ware in new[] { (10, 1), (13, 2) })
            {
                var w = ds.WARE.NewWARERow();
                w.WARE_ID = ware.Item1;
                w.WARE_NAME_VC = "W" + ware.Item1;
                w.GIVE_FOOD_PLACE_ID = ware.Item2;
                ds.WARE.AddWARERow(w);
                var c = ds.FACTURE_CONTAINER.NewFACTURE_CONTAINERRow();
                c.FACTURE_CONTAINER_ID = ware.Item1;
                c.WARE_ID = ware.Item1;
                c.FACTURE_CONTAINER_WARE_QUANTITY_VC = 1;
                ds.FACTURE_CONTAINER.AddFACTURE_CONTAINERRow(c);
            }
            var facture = ds.FACTURE.NewFACTURERow();
            facture.FACTURE_ID = 50;
            facture.FACTURE_SERVICE_KIND_IN = 1;
            facture.FACTURE_TIMEDATE_DT = new DateTime(2024, 3, 20, 12, 30, 0);
            ds.FACTURE.AddFACTURERow(facture);
            return ds;
        }

        [Fact]
        public void MixedCustomOrder_AnEntryWithNoNewItemsDoesNotStopTheLaterEntries()
        {
            // An order re-sent unchanged in new-items-only mode: place 1 (first entry) and place 2 (second entry) each have a line.
            var context = new PrintControllerContext { MultiFolderDataset = Order(), MultiFolderDatasetPreviousVersion = Order(),
                EditStatus = OrderEditStatus.Items, PrintMode = KitchenPrinterEditedFactureMode.NewItemsOnly };
            context.ReloadChangedWareGiveFoodPlaceIds();
            // The setting is written through its private static field and stays for later tests in
            // the run. Its two entries are separated by ';'.
            typeof(CurrentSettings).GetField("_mixedOrderPrint", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "P1:1-6-;P2:2-6-");
            var job = new MixedCustomJob(context);

            job.Print();

            // Both entries are reached, so an empty first entry does not end the print before the
            // second.
            Assert.Equal(new[] { new[] { 1 }, new[] { 2 } }, job.SelectedPlaces);
        }
    }
}
