/*
 * Integrated order printing that shows how quantities changed. It uses the
 * IntegratedQuantityDifference row selection with the PrintOrderUCNew control, and the shared flow
 * assigns its quantity list because SkipQuantityList keeps its default of false.
 */
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class QuantityDifferenceModeIntegratedOrderPrintStrategy : IntegratedOrderPrintStrategy<PrintOrderUCNew>
    {
        public QuantityDifferenceModeIntegratedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                // Created on first access and cached in the base field for later calls.
                if (_modeBasedStrategy == null)
                {
                    _modeBasedStrategy = new IntegratedQuantityDifference<UserControlReportRow,UserControlReportRowOption>();
                }
                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUCNew CreatePrintableUserControl() => new PrintOrderUCNew();
    }
}
