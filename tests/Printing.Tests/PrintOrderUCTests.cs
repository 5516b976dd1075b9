using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zennenex.POS.PrintController;

namespace Printing.Tests
{
    /// <summary>The kitchen-ticket controls of a regular, not deleted order.</summary>
    public class PrintOrderUCTests
    {
        /// <summary>
        /// Searches nested controls too. Indexing [0] throws if the label is missing.
        /// </summary>
        private static Color ForeColor(Control uc, string label) => uc.Controls.Find(label, true)[0].ForeColor;

        [Fact]
        public void NotDeletedOrder_QuantitiesAreNotPaintedWhite()
        {
            var uc = new PrintOrderUC { IsFactureDeleted = false };
            var ucNew = new PrintOrderUCNew { IsFactureDeleted = false };
            var ucOnlyEdit = new PrintOrderUCOnlyEdit { IsFactureDeleted = false };

            // Each control starts from a regular, not deleted order, with both quantity columns
            // checked.
            Assert.NotEqual(Color.White, ForeColor(uc, "labelQuantityList"));
            Assert.NotEqual(Color.White, ForeColor(uc, "labelQuantityListPrevious"));
            Assert.NotEqual(Color.White, ForeColor(ucNew, "labelQuantityList"));
            Assert.NotEqual(Color.White, ForeColor(ucNew, "labelQuantityDifference"));
            Assert.NotEqual(Color.White, ForeColor(ucOnlyEdit, "labelQuantityDifference"));
        }

        [Fact]
        public void OnlyEditTicket_AWeighedQuantityBelowHalfIsPrinted()
        {
            // Only a previous quantity is given, 0.3.
            var uc = new PrintOrderUCOnlyEdit { QuantityListPrevious = new ArrayList { 0.3 } };

            // The difference shows three decimals, "0.300", rather than rounding to zero and
            // dropping the line.
            Assert.Equal("0.300", uc.Controls.Find("labelQuantityDifference", true)[0].Text);
        }
    }
}
