using System.Data;
using Xunit;
using Zennenex.POS.PrintController;

namespace Printing.Tests
{
    public class PrinterHelperTests
    {
        [Fact]
        public void PrinterList_ASpaceAfterTheSeparatorIsNotPartOfTheName()
        {
            var table = new DataTable();
            table.Columns.Add("PrinterName");
            table.Columns.Add("Count");
            // One row holds two names separated by a comma and a space.
            table.Rows.Add("Kitchen1, Kitchen2", "1");

            // The separator is followed by a space, and "Kitchen2" must come out without it.
            Assert.Equal(new[] { "Kitchen1", "Kitchen2" }, PrinterHelper.ExtractPrinterNames(table.Rows));
        }
    }
}
