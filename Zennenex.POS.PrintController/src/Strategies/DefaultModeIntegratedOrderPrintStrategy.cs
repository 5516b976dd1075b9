/*
 * Supplies the integrated order print flow with a PrintOrderUC control and a row selection fixed
 * to the default mode, whatever the context's print mode is.
 */
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class DefaultModeIntegratedOrderPrintStrategy : IntegratedOrderPrintStrategy<PrintOrderUC>
    {
        public DefaultModeIntegratedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        protected override PrintOrderUC CreatePrintableUserControl()
        {
            return new PrintOrderUC();
        }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get { 
                // Built lazily on first read and cached in the shared field for later reads.
                if (_modeBasedStrategy == null)
                {
                    _modeBasedStrategy = new IntegratedDefault<UserControlReportRow, UserControlReportRowOption>();
                }
                return _modeBasedStrategy;
            }
        }
    }
}
