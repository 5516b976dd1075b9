/*
 * Prints mixed kitchen orders in the default edited-facture mode on a PrintOrderUC control,
 * selecting rows with MixedDefault and setting the control's MixedFactorFlag label.
 */
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class DefaultModeMixedOrderPrintStrategy : MixedOrderPrintStrategy<PrintOrderUC>
    {
        public DefaultModeMixedOrderPrintStrategy(IPrintControllerContext context) : base(context) { }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                // The selector is created on the first read, and the same instance is returned
                // afterwards.
                if (_modeBasedStrategy == null)
                {
                    _modeBasedStrategy = new MixedDefault<UserControlReportRow, UserControlReportRowOption>();
                }

                return _modeBasedStrategy;
            }
        }


        protected override PrintOrderUC CreatePrintableUserControl()
        {
            return new PrintOrderUC();
        }

        protected override void SetDescription()
        {
            base.SetDescription();
            // Assigned after the base call, so it replaces any value the base method gave this
            // property.
            orderPrintableUserControl.MixedFactorFlag = "فیش ترکیبی";
        }
    }
}
