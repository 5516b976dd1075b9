/*
 * Prints mixed kitchen orders in new-items-only mode on a PrintOrderUCOnlyEdit control, selecting
 * rows with MixedNewItemsOnly and setting the control's MixedFactorFlag label.
 */
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class NewItemsOnlyModeMixedOrderPrintStrategy : MixedOrderPrintStrategy<PrintOrderUCOnlyEdit>
    {
        public NewItemsOnlyModeMixedOrderPrintStrategy(IPrintControllerContext context) : base(context) { }

        /// <summary>
        /// This mode turns the base class's SkipQuantityList flag on.
        /// </summary>
        protected override bool SkipQuantityList { get { return true; } }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // Created on the first read and reused on every later read.
                    _modeBasedStrategy = new MixedNewItemsOnly<UserControlReportRow, UserControlReportRowOption>();
                }

                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUCOnlyEdit CreatePrintableUserControl()
        {
            return new PrintOrderUCOnlyEdit();
        }

        protected override void SetDescription()
        {
            base.SetDescription();
            // Set after the base call, so this label replaces any value the base method gave it.
            orderPrintableUserControl.MixedFactorFlag = "فیش ترکیبی";
        }
    }
}
