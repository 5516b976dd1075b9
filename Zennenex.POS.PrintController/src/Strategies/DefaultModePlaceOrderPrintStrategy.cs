/*
 * Prints the default-mode kitchen order for one production place on a PrintOrderUC control, with
 * rows chosen by PlaceDefault for the place id given to the constructor.
 */
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class DefaultModePlaceOrderPrintStrategy : PlaceOrderPrintStrategy<PrintOrderUC>
    {
        public DefaultModePlaceOrderPrintStrategy(IPrintControllerContext context, int giveFoodPlaceId) : base(context, giveFoodPlaceId) { }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // Built once, on the first read, with the place id kept by the base class;
                    // later reads reuse it.
                    _modeBasedStrategy = new PlaceDefault<UserControlReportRow, UserControlReportRowOption>(giveFoodPlaceId);
                }

                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUC CreatePrintableUserControl()
        {
            return new PrintOrderUC();
        }
    }
}
