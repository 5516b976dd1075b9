using Xunit;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;

namespace Console.Tests
{
    public class ActionPanelTests
    {
        [Fact]
        public void AnActionCommandCanExecuteOnlyAsItsRuleAllows()
        {
            // The A5 invoice print needs the several-customer-printers setting, which is off by default.
            var printA5 = new ActionVm(ConsoleActionKind.PrintInvoiceA5, false);
            printA5.SetCommand(o => { }, ActionManager.CanPrintInvoiceA5);
            var print = new ActionVm(ConsoleActionKind.PrintInvoice, false);
            print.SetCommand(o => { }, ActionManager.CanPrintInvoice);

            // Each command asks the rule given to SetCommand. With default settings the A5 print
            // is refused and the plain print allowed.
            Assert.False(printA5.Command.CanExecute(null));
            Assert.True(print.Command.CanExecute(null));
        }
    }
}
