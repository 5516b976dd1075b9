using Zennenex.POS.PrintController.Strategies.Order.RowSelection;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies
{
    /// <summary>A production place's ticket: the lines of that place.</summary>
    public class PlaceDefault<TRow, TOption> : DefaultRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        /// <summary>
        /// Fixed at construction, so one instance serves exactly one place.
        /// </summary>
        private readonly int giveFoodPlaceId;

        public PlaceDefault(int giveFoodPlaceId) { this.giveFoodPlaceId = giveFoodPlaceId; }

        /// <summary>
        /// The token is ignored and only the place id decides. IsOfPlace falls back to the previous
        /// row, so removed lines stay with the place they had.
        /// </summary>
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => IsOfPlace(pair, giveFoodPlaceId);
    }

    /// <summary>A production place's ticket: the lines of that place.</summary>
    public class PlaceQuantityDifference<TRow, TOption> : QuantityDifferenceRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        private readonly int giveFoodPlaceId;

        public PlaceQuantityDifference(int giveFoodPlaceId) { this.giveFoodPlaceId = giveFoodPlaceId; }

        /// <summary>
        /// Same place rule as PlaceDefault.
        /// </summary>
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => IsOfPlace(pair, giveFoodPlaceId);
    }

    /// <summary>A production place's ticket: the lines of that place.</summary>
    public class PlaceNewItemsOnly<TRow, TOption> : NewItemsOnlyRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        private readonly int giveFoodPlaceId;

        public PlaceNewItemsOnly(int giveFoodPlaceId) { this.giveFoodPlaceId = giveFoodPlaceId; }

        /// <summary>
        /// Same place rule as PlaceDefault.
        /// </summary>
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => IsOfPlace(pair, giveFoodPlaceId);
    }

    /// <summary>A production place's ticket: the lines of that place.</summary>
    public class PlaceCurrentVersion<TRow, TOption> : CurrentVersionRowSelection<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        private readonly int giveFoodPlaceId;

        public PlaceCurrentVersion(int giveFoodPlaceId) { this.giveFoodPlaceId = giveFoodPlaceId; }

        /// <summary>
        /// Same place rule as PlaceDefault.
        /// </summary>
        protected override bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult) => IsOfPlace(pair, giveFoodPlaceId);
    }
}
