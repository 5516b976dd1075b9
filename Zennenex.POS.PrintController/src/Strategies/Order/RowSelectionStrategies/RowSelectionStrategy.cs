using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies
{
    /// <summary>
    /// Shared by the mode strategies: a first print (or an order whose items were not edited, or
    /// with no saved previous version) carries every line of the ticket's scope; an edited order
    /// carries what the mode selects from the current lines and the removed ones.
    /// The scope is the whole order (Integrated), one production place (Place) or the places of
    /// one mixed-order token (Mixed).
    /// </summary>
    public abstract class RowSelectionStrategy<TRow, TOption> : IRowSelectionStrategy<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected abstract bool InScope(FactureContainerPair pair, MixedOrderTokenParseResult tokenParseResult);

        protected abstract IEnumerable<TRow> SelectEditedRows(IPrintControllerContext context, IEnumerable<FactureContainerPair> currentPairs,
            IEnumerable<FactureContainerPair> removedPairs, ReportRowFactory<TRow, TOption> rowFactory, IReportRowOptionFactory<TOption> optionFactory);

        public IEnumerable<TRow> GetAffectedRows(IPrintControllerContext context, ReportRowFactory<TRow, TOption> rowFactory,
            IReportRowOptionFactory<TOption> optionFactory, MixedOrderTokenParseResult tokenParseResult = null)
        {
            var currentPairs = context.GetAllFactureContainerPairs().Where(x => InScope(x, tokenParseResult)).ToArray();
            if (!context.IsItemsEdited || context.MultiFolderDatasetPreviousVersion == null)
                return currentPairs.Select(x => rowFactory.Create(x.CurrentVersion, optionFactory.DefaultTrimmedNoExtraQty())).ToArray();

            var removedPairs = context.GetAllFactureContainerPreviousVersionPairs().Where(x => x.CurrentVersion == null && InScope(x, tokenParseResult)).ToArray();
            return SelectEditedRows(context, currentPairs, removedPairs, rowFactory, optionFactory).ToArray();
        }

        /// <summary>
        /// An unchanged line is reprinted only when its place has changes and the setting does not
        /// restrict the kitchen printers to the differences.
        /// </summary>
        protected static bool PrintsUnchanged(IPrintControllerContext context, MultiFolderDataSet.FACTURE_CONTAINERRow row)
        {
            return !Settings.KitchenPrinterOnlyPrintDifferences
                && !row.WARERow.IsGIVE_FOOD_PLACE_IDNull()
                && context.ChangedWareGiveFoodPlaceIds.Contains(row.WARERow.GIVE_FOOD_PLACE_ID);
        }

        protected static string WareName(MultiFolderDataSet.FACTURE_CONTAINERRow row)
        {
            return row.WARERow.WARE_NAME_VC;
        }

        protected static bool IsOfPlace(FactureContainerPair pair, int giveFoodPlaceId)
        {
            var row = pair.CurrentVersion ?? pair.PreviousVersion;
            return !row.WARERow.IsGIVE_FOOD_PLACE_IDNull() && row.WARERow.GIVE_FOOD_PLACE_ID == giveFoodPlaceId;
        }
    }

    /// <summary>
    /// Default (old version) mode: changed and new lines starred with their previous quantity ("-"
    /// for a new line), removed lines starred with "-" and their old quantity.
    /// </summary>
    public abstract class DefaultRowSelection<TRow, TOption> : RowSelectionStrategy<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override IEnumerable<TRow> SelectEditedRows(IPrintControllerContext context, IEnumerable<FactureContainerPair> currentPairs,
            IEnumerable<FactureContainerPair> removedPairs, ReportRowFactory<TRow, TOption> rowFactory, IReportRowOptionFactory<TOption> optionFactory)
        {
            foreach (var pair in currentPairs)
            {
                if (pair.IsChanged)
                    yield return rowFactory.Create(pair.CurrentVersion, optionFactory.NewTrimmed(pair.PreviousQuantityString));
                else if (PrintsUnchanged(context, pair.CurrentVersion))
                    yield return rowFactory.Create(pair.CurrentVersion, optionFactory.DefaultTrimmed(pair.PreviousQuantityString));
            }
            foreach (var pair in removedPairs)
                yield return rowFactory.Create(pair.PreviousVersion, optionFactory.NewTrimmedOverridenQtyAndName(pair.PreviousQuantityString, WareName(pair.PreviousVersion)));
        }
    }

    /// <summary>
    /// Quantity-difference mode: the extra column holds current minus previous quantity, negative
    /// for a removed line.
    /// </summary>
    public abstract class QuantityDifferenceRowSelection<TRow, TOption> : RowSelectionStrategy<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override IEnumerable<TRow> SelectEditedRows(IPrintControllerContext context, IEnumerable<FactureContainerPair> currentPairs,
            IEnumerable<FactureContainerPair> removedPairs, ReportRowFactory<TRow, TOption> rowFactory, IReportRowOptionFactory<TOption> optionFactory)
        {
            foreach (var pair in currentPairs)
            {
                if (pair.AddedQuantity != 0)
                    yield return rowFactory.Create(pair.CurrentVersion, optionFactory.NewTrimmed(pair.AddedQuantity));
                else if (PrintsUnchanged(context, pair.CurrentVersion))
                    yield return rowFactory.Create(pair.CurrentVersion, optionFactory.DefaultTrimmed(pair.AddedQuantity));
            }
            foreach (var pair in removedPairs)
                yield return rowFactory.Create(pair.PreviousVersion, optionFactory.NewTrimmedOverridenQtyAndName(pair.AddedQuantity, WareName(pair.PreviousVersion)));
        }
    }

    /// <summary>
    /// New-items-only mode: only lines whose quantity grew, with the added quantity.
    /// </summary>
    public abstract class NewItemsOnlyRowSelection<TRow, TOption> : RowSelectionStrategy<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override IEnumerable<TRow> SelectEditedRows(IPrintControllerContext context, IEnumerable<FactureContainerPair> currentPairs,
            IEnumerable<FactureContainerPair> removedPairs, ReportRowFactory<TRow, TOption> rowFactory, IReportRowOptionFactory<TOption> optionFactory)
        {
            return currentPairs.Where(x => x.AddedQuantity > 0)
                .Select(x => rowFactory.Create(x.CurrentVersion, optionFactory.DefaultTrimmed(x.AddedQuantity)));
        }
    }

    /// <summary>
    /// Current-version mode: the order as it stands now, every current line, removed lines left out.
    /// </summary>
    public abstract class CurrentVersionRowSelection<TRow, TOption> : RowSelectionStrategy<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        protected override IEnumerable<TRow> SelectEditedRows(IPrintControllerContext context, IEnumerable<FactureContainerPair> currentPairs,
            IEnumerable<FactureContainerPair> removedPairs, ReportRowFactory<TRow, TOption> rowFactory, IReportRowOptionFactory<TOption> optionFactory)
        {
            return currentPairs.Select(x => rowFactory.Create(x.CurrentVersion, optionFactory.DefaultTrimmedNoExtraQty()));
        }
    }
}
