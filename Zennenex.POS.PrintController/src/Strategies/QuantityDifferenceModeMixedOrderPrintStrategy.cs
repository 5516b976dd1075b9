/*
 * Prints mixed kitchen orders in quantity-difference mode on a PrintOrderUCNew control, selecting
 * rows with MixedQuantityDifference and setting the control's MixedFactorFlag label.
 */
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class QuantityDifferenceModeMixedOrderPrintStrategy : MixedOrderPrintStrategy<PrintOrderUCNew>
    {
        public QuantityDifferenceModeMixedOrderPrintStrategy(IPrintControllerContext context) : base(context) { }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // Created on the first read; later reads return the same selector.
                    _modeBasedStrategy = new MixedQuantityDifference<UserControlReportRow, UserControlReportRowOption>();
                }
                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUCNew CreatePrintableUserControl()
        {
            return new PrintOrderUCNew();
        }

        protected override void SetDescription()
        {
            base.SetDescription();
            // Assigned after the base call, so it replaces any value the base method set.
            orderPrintableUserControl.MixedFactorFlag = "فیش ترکیبی";
        }
    }
}
