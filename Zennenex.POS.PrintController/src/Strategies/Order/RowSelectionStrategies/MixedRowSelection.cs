using Zennenex.POS.PrintController.Strategies.Order.RowSelection;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies
{
    /// <summary>A mixed-order ticket: the lines the token's rule routes to its printer.</summary>
    public class MixedDefault<TRow, TOption> : DefaultRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => tokenParseResult.AllowsPrinting(pair);
    }

    /// <summary>A mixed-order ticket: the lines the token's rule routes to its printer.</summary>
    public class MixedQuantityDifference<TRow, TOption> : QuantityDifferenceRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => tokenParseResult.AllowsPrinting(pair);
    }

    /// <summary>A mixed-order ticket: the lines the token's rule routes to its printer.</summary>
    public class MixedNewItemsOnly<TRow, TOption> : NewItemsOnlyRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => tokenParseResult.AllowsPrinting(pair);
    }

    /// <summary>A mixed-order ticket: the lines the token's rule routes to its printer.</summary>
    public class MixedCurrentVersion<TRow, TOption> : CurrentVersionRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => tokenParseResult.AllowsPrinting(pair);
    }
}
