using System;
using System.Linq;
using System.Reflection;
using Xunit;
using Zennenex.POS.PrintController;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;
using Zennenex.POS.SettingController.Business.Services;

namespace Printing.Tests
{
    /// <summary>
    /// Which lines a kitchen ticket carries, as the print strategies select them: an order edited
    /// from (kebab 1, rice 1, salad 2 at the grill; nothing at the bar) to (kebab 3, rice 1 at the
    /// grill; soup 1 at the bar).
    /// </summary>
    public class KitchenTicketTests
    {
        private const int Grill = 1, Bar = 2;

        private static MultiFolderDataSet Order(params (int id, int ware, double quantity)[] lines)
        {
            var ds = new MultiFolderDataSet();
            foreach (var place in new[] { (Grill, "Grill"), (Bar, "Bar") })
            {
                var p = ds.GIVE_FOOD_PLACE.NewGIVE_FOOD_PLACERow();
                p.GIVE_FOOD_PLACE_ID = place.Item1;
                p.GIVE_FOOD_PLACE_NAME_VC = place.Item2;
                ds.GIVE_FOOD_PLACE.AddGIVE_FOOD_PLACERow(p);
            }
            foreach (var ware in new[] { (10, "Kebab", Grill), (11, "Rice", Grill), (12, "Salad", Grill), (13, "Soup", Bar) })
            {
                var w = ds.WARE.NewWARERow();
                w.WARE_ID = ware.Item1;
                w.WARE_NAME_VC = ware.Item2;
                w.GIVE_FOOD_PLACE_ID = ware.Item3;
                ds.WARE.AddWARERow(w);
            }
            foreach (var line in lines)
            {
                var c = ds.FACTURE_CONTAINER.NewFACTURE_CONTAINERRow();
                c.FACTURE_CONTAINER_ID = line.id;
                c.WARE_ID = line.ware;
                c.FACTURE_CONTAINER_WARE_QUANTITY_VC = line.quantity;
                ds.FACTURE_CONTAINER.AddFACTURE_CONTAINERRow(c);
            }
            return ds;
        }

        private static PrintControllerContext EditedOrder(OrderEditStatus status = OrderEditStatus.Items)
        {
            var context = new PrintControllerContext
            {
                MultiFolderDataset = Order((1, 10, 3), (2, 11, 1), (3, 13, 1)),
                MultiFolderDatasetPreviousVersion = Order((7, 10, 1), (8, 11, 1), (9, 12, 2)),
                EditStatus = status
            };
            context.ReloadChangedWareGiveFoodPlaceIds();
            return context;
        }

        private static string[] Ticket(IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> mode, PrintControllerContext context, MixedOrderTokenParseResult token = null)
        {
            return mode.GetAffectedRows(context, new UserControlReportRowFactory(), new UserControlReportRowOptionFactory(), token)
                .Select(r => string.Format("{0}{1} {2} {3}", r.Option.Starred ? "** " : "",
                    r.Option.UseDefaultName ? r.FactureContainerRow.WARERow.WARE_NAME_VC : r.Option.NameOverride,
                    r.Option.UseDefaultQuantity ? r.FactureContainerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC.ToString() : r.Option.QuantityOverride,
                    r.Option.UseExtraQuantity ? r.Option.ExtraQuantityValue : "nil"))
                .ToArray();
        }

        [Fact]
        public void FirstPrint_CarriesEveryLineOfThePlace()
        {
            var context = EditedOrder(OrderEditStatus.FirstTime);

            Assert.Equal(new[] { "Kebab 3 nil", "Rice 1 nil" }, Ticket(new PlaceCurrentVersion<UserControlReportRow, UserControlReportRowOption>(Grill), context));
        }

        [Fact]
        public void DefaultMode_PlaceTicketStarsChangesWithPreviousQuantityAndListsRemovedLines()
        {
            var context = EditedOrder();

            Assert.Equal(new[] { Grill, Bar }, context.ChangedWareGiveFoodPlaceIds);
            // Rice is unchanged but its place changed, so it is reprinted unstarred.
            Assert.Equal(new[] { "** Kebab 3 1", "Rice 1 1", "** Salad - 2" },
                Ticket(new PlaceDefault<UserControlReportRow, UserControlReportRowOption>(Grill), context));
        }

        [Fact]
        public void QuantityDifferenceMode_IntegratedTicketShowsTheDifferenceOfEveryPlace()
        {
            Assert.Equal(new[] { "** Kebab 3 2", "Rice 1 0", "** Soup 1 1", "** Salad - -2" },
                Ticket(new IntegratedQuantityDifference<UserControlReportRow, UserControlReportRowOption>(), EditedOrder()));
        }

        [Fact]
        public void NewItemsOnlyMode_MixedTicketCarriesTheGrownLinesOfTheTokensPlaces()
        {
            var token = new MixedOrderTokenParseResult { giveFoodPlaceIds = new[] { Grill } };
            var mode = new MixedNewItemsOnly<UserControlReportRow, UserControlReportRowOption>();

            // A token whose service-kind rule did not match prints nothing.
            Assert.Empty(Ticket(mode, EditedOrder(), token));
            token.EnableControlServiceType();
            Assert.Equal(new[] { "Kebab 3 2" }, Ticket(mode, EditedOrder(), token));
        }

        [Fact]
        public void MixedOrderPrint_ATokenWithoutPrinterFailsThePrint()
        {
            var context = EditedOrder();
            var facture = context.MultiFolderDataset.FACTURE.NewFACTURERow();
            facture.FACTURE_ID = 50;
            facture.FactureNumber = 12;
            facture.FACTURE_SERVICE_KIND_IN = 0;
            facture.FACTURE_TIMEDATE_DT = new DateTime(2024, 3, 20, 12, 30, 0);
            context.MultiFolderDataset.FACTURE.AddFACTURERow(facture);
            // The station's mixed-order printers (settings table): place 9 has no lines, the second token has no printer.
            typeof(CurrentSettings).GetField("_mixedOrderPrint", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "P1:9-6-;3-6-");

            Assert.False(new DefaultModeMixedOrderPrintStrategy(context).Print());
        }

        [Fact]
        public void OnlyEditMode_PlaceTicketWithoutAPreviousVersionCarriesTheLinesOfThePlace()
        {
            var order = Order((1, 10, 3), (2, 11, 1), (3, 13, 1));
            var facture = order.FACTURE.NewFACTURERow();
            facture.FACTURE_ID = 51;
            facture.FactureNumber = 13;
            facture.FACTURE_SERVICE_KIND_IN = 1;
            facture.FACTURE_TIMEDATE_DT = new DateTime(2024, 3, 20, 12, 30, 0);
            facture.FACTURE_ACCOUNTING_KIND_IN = false;
            order.FACTURE.AddFACTURERow(facture);
            var controller = new Zennenex.POS.PrintController.Accounting.PrintController();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            controller.GetType().GetProperty("MultiFolderDataset", flags).SetValue(controller, order);
            // No printer is installed here: the ticket ends on a "printer not found" box, closed as it opens.
            using (var closer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true })
            {
                closer.Tick += (s, e) => { foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList()) form.Close(); };
                controller.GetType().GetMethod("PrintStandardOrderOnlyEdit", flags).Invoke(controller, new object[] { true, order.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(Grill), true });
            }

            Assert.Equal(1, controller.GetType().GetField("printedTicketCount", flags).GetValue(controller));
        }

        [Fact]
        public void CustomOrder_MixedTicketOfAQuantityOnlyEditMarksTheLinesLeft()
        {
            var order = Order((1, 10, 3), (2, 11, 1));
            var facture = order.FACTURE.NewFACTURERow();
            facture.FACTURE_ID = 52;
            facture.FACTURE_SERVICE_KIND_IN = 1;
            order.FACTURE.AddFACTURERow(facture);
            order.AcceptChanges();
            // The quantity-only pass drops the unchanged rice line before the mixed ticket.
            order.FACTURE_CONTAINER.FindByFACTURE_CONTAINER_ID(2).Delete();
            var controller = new Zennenex.POS.PrintController.Accounting.PrintController();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            controller.GetType().GetProperty("MultiFolderDataset", flags).SetValue(controller, order);
            var mixed = Zennenex.POS.PrintController.Accounting.Settings.MixedOrderPrint;
            Zennenex.POS.PrintController.Accounting.Settings.MixedOrderPrint = "P1:1-6-";
            try
            {
                using (var closer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true })
                {
                    closer.Tick += (s, e) => { foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList()) form.Close(); };
                    controller.GetType().GetMethod("PrintStandardMixedCustomOrder", flags).Invoke(controller, new object[] { true });
                }
            }
            finally
            {
                Zennenex.POS.PrintController.Accounting.Settings.MixedOrderPrint = mixed;
            }

            Assert.Equal("** Kebab", order.WARE.FindByWARE_ID(10).WARE_NAME_VC);
        }
    }
}
