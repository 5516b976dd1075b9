/*
 * Prints the new-items-only kitchen order for one production place on a PrintOrderUCOnlyEdit
 * control, with rows chosen by PlaceNewItemsOnly for the constructor's place id.
 */
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class NewItemsOnlyModePlaceOrderPrintStrategy : PlaceOrderPrintStrategy<PrintOrderUCOnlyEdit>
    {
        public NewItemsOnlyModePlaceOrderPrintStrategy(IPrintControllerContext context, int giveFoodPlaceId) : base(context, giveFoodPlaceId) { }

        /// <summary>
        /// True here, as in the mixed new-items strategy.
        /// </summary>
        protected override bool SkipQuantityList { get { return true; } }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // Created once with the base class's place id and reused on later reads.
                    _modeBasedStrategy = new PlaceNewItemsOnly<UserControlReportRow, UserControlReportRowOption>(giveFoodPlaceId);
                }

                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUCOnlyEdit CreatePrintableUserControl()
        {
            return new PrintOrderUCOnlyEdit();
        }
    }
}
