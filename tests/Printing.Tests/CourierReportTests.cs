using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.PrintController.Accounting.Reports;

namespace Printing.Tests
{
    public class CourierReportTests
    {
        [Fact]
        public void CourierReport_ListsTheCouriersUnpaidInvoicesUnderOneOutputRow()
        {
            var manager = new ReportManager();
            var factures = new List<Facture>
            {
                new Facture { Id = 7, TotalPrice = 120000, MemberId = 3, Member = new Member { Name = "Sara" } },
                new Facture { Id = 8, Member = new Member { Name = "Ali" } }
            };

            // One output row is made for id 42 under the given name. Each facture becomes a row
            // linked to it, in list order.
            manager.PrintCourierReport(factures, "Reza", 42, "cashier");

            var output = manager.factureUnpaidDataSet1.UNPAID_FACTURE_OUTPUT.Single();
            Assert.Equal(42, output.UNPAID_FACTURE_OUTPUT_ID);
            Assert.Equal("Reza", output.UNPAID_FACTURE_OUTPUT_NAME_VC);
            var rows = manager.factureUnpaidDataSet1.UNPAID_FACTURE.ToList();
            Assert.Equal(new[] { 7, 8 }, rows.Select(r => r.FACTURE_ID));
            Assert.All(rows, r => Assert.Same(output, r.UNPAID_FACTURE_OUTPUTRow));
            // A facture without price or member id is listed with 0 for both.
            Assert.Equal(0, rows[1].FACTURE_TOTAL_PRICE_IN);
            Assert.Equal(0, rows[1].MEMBER_ID);
            Assert.Equal("Ali", rows[1].MEMBER_NAME_VC);
        }

        [Fact]
        public void CourierReport_ListsAFactureWithoutMemberWithAnEmptyName()
        {
            var manager = new ReportManager();

            // A facture with no Member is still listed, with an empty name instead of failing.
            manager.PrintCourierReport(new List<Facture> { new Facture { Id = 9, TotalPrice = 50000 } }, "Reza", 43, "cashier");

            Assert.Equal("", manager.factureUnpaidDataSet1.UNPAID_FACTURE.Single().MEMBER_NAME_VC);
        }
    }
}
