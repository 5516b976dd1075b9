using Zennenex.POS.PrintController.Strategies.Order.RowSelection;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies
{
    /// <summary>The integrated ticket: every line of the order.</summary>
    public class IntegratedDefault<TRow, TOption> : DefaultRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => true;
    }

    /// <summary>The integrated ticket: every line of the order.</summary>
    public class IntegratedQuantityDifference<TRow, TOption> : QuantityDifferenceRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => true;
    }

    /// <summary>The integrated ticket: every line of the order.</summary>
    public class IntegratedNewItemsOnly<TRow, TOption> : NewItemsOnlyRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => true;
    }

    /// <summary>The integrated ticket: every line of the order.</summary>
    public class IntegratedCurrentVersion<TRow, TOption> : CurrentVersionRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => true;
    }
}
