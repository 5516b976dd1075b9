using System.Collections.Generic;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies
{
    /// <summary>
    /// Determines what rows should be printed, and the row options for those rows
    /// </summary>
    public interface IRowSelectionStrategy<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        /// <summary>
        /// Selects rows from the context and builds them with the supplied factories;
        /// tokenParseResult is optional and defaults to null.
        /// </summary>
        IEnumerable<TRow> GetAffectedRows(
            IPrintControllerContext context,
            ReportRowFactory<TRow, TOption> rowFactory,
            IReportRowOptionFactory<TOption> optionFactory,
            MixedOrderTokenParseResult tokenParseResult = null);
    }
}
