/*
 * Place order printing in current-version mode: it creates a PlaceCurrentVersion row selection
 * bound to this strategy's place id, so only rows for that place are chosen, and it prints on the
 * standard order control.
 */
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class CurrentVersionModePlaceOrderPrintStrategy : PlaceOrderPrintStrategy<PrintOrderUC>
    {
        public CurrentVersionModePlaceOrderPrintStrategy(IPrintControllerContext context, int giveFoodPlaceId)
            : base(context, giveFoodPlaceId)
        {
        }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                // Built lazily from giveFoodPlaceId, which the base constructor has already
                // stored, and then cached.
                if (_modeBasedStrategy == null)
                {
                    _modeBasedStrategy = new PlaceCurrentVersion<UserControlReportRow, UserControlReportRowOption>(giveFoodPlaceId);
                }
                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUC CreatePrintableUserControl() => new PrintOrderUC();
    }
}
