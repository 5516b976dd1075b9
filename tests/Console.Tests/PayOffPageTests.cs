using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zennenex.POS.Console.ViewModel.PayOff;
using Zennenex.POS.Model.Sales.EntityModels;
using PayOffType = Zennenex.Infrastructure.Enums.PayOffType;

namespace Console.Tests
{
    public class PayOffPageTests
    {
        [Fact]
        public void ACashPartLeavesTheRestOfWhatIsDueAfterTheDepositAsTheNextAmount()
        {
            // Due is total less deposit: 1000 − 200 = 800.
            var page = new PayOffPageVm(new List<Facture> { new Facture { Id = 12, TotalPrice = 1000, EarnestMoneyPrice = 200 } }, false, false);
            Assert.Equal(800, page.FactureAmount);

            page.Amount = 300;
            // After 300 in cash, 500 remains, and the amount box is refilled with that remainder.
            page.AddReceiveAmountCommand.Execute(PayOffType.Cash);

            Assert.Equal(300, page.ReceiveAmount);
            Assert.Equal(500, page.RemainAmount);
            Assert.Equal(500, page.Amount);
            var row = Assert.Single(page.ReceiveRows);
            // The row holds the sales model's PayOffType, a different enum from the one the
            // command was given.
            Assert.Equal(Zennenex.POS.Model.Sales.Enums.PayOffType.Cash, row.Type);
            Assert.Equal(300, row.Amount);

            // Removing the row gives its 300 back, so 800 remains again.
            page.RemoveReceiveAmountCommand.Execute(row);
            Assert.Empty(page.ReceiveRows);
            Assert.Equal(800, page.RemainAmount);
        }
    }
}
