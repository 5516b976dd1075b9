/*
 * Integrated order printing that lists only newly added items. It uses the IntegratedNewItemsOnly
 * row selection and the edit-only control, and it leaves the control's quantity list unassigned.
 */
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class NewItemsOnlyModeIntegratedOrderPrintStrategy : IntegratedOrderPrintStrategy<PrintOrderUCOnlyEdit>
    {
        public NewItemsOnlyModeIntegratedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        protected override bool SkipQuantityList
        {
            // When this is true, the quantity list is built but never given to the control.
            get => true;
        }

        protected override IRowSelectionStrategy<UserControlReportRow, UserControlReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // Created on first access and cached for the life of this strategy.
                    _modeBasedStrategy = new IntegratedNewItemsOnly<UserControlReportRow, UserControlReportRowOption>();
                }
                return _modeBasedStrategy;
            }
        }

        protected override PrintOrderUCOnlyEdit CreatePrintableUserControl() => new PrintOrderUCOnlyEdit();
    }
}
