using System.Linq;
using Xunit;
using Zennenex.POS.PrintController;
using Zennenex.POS.PrintController.BaseClasses;

namespace Printing.Tests
{
    public class PrintControllerContextTests
    {
        /// <summary>One kebab line of the given quantity at the grill (place 1).</summary>
        private static MultiFolderDataSet GrillOrder(double quantity)
        {
            var ds = new MultiFolderDataSet();
            var place = ds.GIVE_FOOD_PLACE.NewGIVE_FOOD_PLACERow();
            place.GIVE_FOOD_PLACE_ID = 1;
            place.GIVE_FOOD_PLACE_NAME_VC = "Grill";
            ds.GIVE_FOOD_PLACE.AddGIVE_FOOD_PLACERow(place);
            var ware = ds.WARE.NewWARERow();
            ware.WARE_ID = 10;
            ware.WARE_NAME_VC = "Kebab";
            ware.GIVE_FOOD_PLACE_ID = 1;
            ds.WARE.AddWARERow(ware);
            var line = ds.FACTURE_CONTAINER.NewFACTURE_CONTAINERRow();
            line.FACTURE_CONTAINER_ID = 1;
            line.WARE_ID = 10;
            line.FACTURE_CONTAINER_WARE_QUANTITY_VC = quantity;
            ds.FACTURE_CONTAINER.AddFACTURE_CONTAINERRow(line);
            return ds;
        }

        [Fact]
        public void EditedOrder_APlaceInBothVersionsIsPrintedOnce()
        {
            // Both versions hold place 1. The place list comes from the two versions together.
            var context = new PrintControllerContext
            {
                MultiFolderDataset = GrillOrder(2),
                MultiFolderDatasetPreviousVersion = GrillOrder(1),
                EditStatus = OrderEditStatus.Items
            };

            // Place 1 is expected once, not once per version; a duplicate would print the grill
            // ticket twice.
            Assert.Equal(new[] { 1 }, context.GetGiveFoodPlaces().Select(p => p.GIVE_FOOD_PLACE_ID));
        }
    }
}
