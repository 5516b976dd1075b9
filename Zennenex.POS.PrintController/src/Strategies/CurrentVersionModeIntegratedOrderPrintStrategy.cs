/*
 * Supplies the integrated order print flow with a PrintOrderUC control and a row selection that
 * always uses the current-version mode.
 */
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class CurrentVersionModeIntegratedOrderPrintStrategy : IntegratedOrderPrintStrategy<PrintOrderUC>
    {
        public CurrentVersionModeIntegratedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        protected override PrintOrderUC CreatePrintableUserControl()
        {
            return new PrintOrderUC();
        }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                // Created on first access and reused, so every later read returns the same
                // selection instance.
                if (_modeBasedStrategy == null)
                {
                    _modeBasedStrategy = new IntegratedCurrentVersion<UserControlReportRow, UserControlReportRowOption>();
                }

                return _modeBasedStrategy;
            }
        }

    }
}
