using Zennenex.POS.PrintController.BaseClasses;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelection
{
    /// <summary>
    /// One order line chosen for a ticket, with the options that say how it is shown.
    /// </summary>
    public abstract class ReportRow<TOption> where TOption : IReportRowOption
    {
        protected ReportRow(MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow, TOption option)
        {
            FactureContainerRow = factureContainerRow;
            Option = option;
        }

        public MultiFolderDataSet.FACTURE_CONTAINERRow FactureContainerRow { get; private set; }

        public TOption Option { get; private set; }
    }

    public abstract class ReportRowFactory<TRow, TOption>
        where TRow : ReportRow<TOption>
        where TOption : IReportRowOption
    {
        public abstract TRow Create(MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow, TOption option);
    }

    /// <summary>
    /// "New" rows are starred (changed lines), "Trimmed" rows have their name cut to the ticket width,
    /// the extra quantity fills the second quantity column.
    /// </summary>
    public class ReportRowOptionFactory<TOption> : IReportRowOptionFactory<TOption> where TOption : IReportRowOption, new()
    {
        private static TOption Create(bool starred, bool trimmed, bool useExtraQty, object extraQty)
        {
            return new TOption { Starred = starred, TrimName = trimmed, UseExtraQuantity = useExtraQty, ExtraQuantityValue = extraQty };
        }

        private static TOption Overriden(TOption option, string name)
        {
            // A removed line has no current quantity: it shows "-" and its old quantity in the extra column.
            option.UseDefaultName = false;
            option.NameOverride = name;
            option.UseDefaultQuantity = false;
            option.QuantityOverride = "-";
            return option;
        }

        public TOption DefaultTrimmedNoExtraQty() { return Create(false, true, false, null); }
        public TOption DefaultNoExtraQty() { return Create(false, false, false, null); }
        public TOption NewTrimmed(object extraQty) { return Create(true, true, true, extraQty); }
        public TOption New(object extraQty) { return Create(true, false, true, extraQty); }
        public TOption DefaultTrimmed(object extraQty) { return Create(false, true, true, extraQty); }
        public TOption Default(object extraQty) { return Create(false, false, true, extraQty); }
        public TOption NewTrimmedOverridenQtyAndName(object extraQty, string name) { return Overriden(NewTrimmed(extraQty), name); }
        public TOption NewOverridenQtyAndName(object extraQty, string name) { return Overriden(New(extraQty), name); }
    }
}
