/*
 * Mixed order printing in current-version mode: it supplies the order user control and the
 * MixedCurrentVersion row selection to the shared mixed-order flow. It also stamps a fixed
 * mixed-receipt label onto the control after the base description is set.
 */
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class CurrentVersionModeMixedOrderPrintStrategy : MixedOrderPrintStrategy<PrintOrderUC>
    {
        public CurrentVersionModeMixedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }
        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                // Built once on first use and cached in the base field, so every later token in
                // the same Print call reuses one selector.
                if (_modeBasedStrategy == null)
                {
                    _modeBasedStrategy = new MixedCurrentVersion<UserControlReportRow, UserControlReportRowOption>();
                }
                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUC CreatePrintableUserControl() => new PrintOrderUC();

        protected override void SetDescription()
        {
            // The base sets the description first, and the label is added on top of it.
            base.SetDescription();
            orderPrintableUserControl.MixedFactorFlag = "فیش ترکیبی";
        }
    }
}
