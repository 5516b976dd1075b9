/*
 * Per-row print options and a factory for them: each option keeps the default name and quantity or
 * carries overrides, plus trimming, a star flag and an extra quantity.
 */
namespace Zennenex.POS.PrintController.Strategies.Order.RowSelection
{
    public interface IReportRowOption
    {
        bool Starred { get; set; }
        bool TrimName { get; set; }
        bool UseExtraQuantity { get; set; }
        /// <summary>
        /// Typed as object, so only the implementation fixes what the extra quantity holds.
        /// </summary>
        object ExtraQuantityValue { get; set; }
        bool UseDefaultName { get; set; }
        string NameOverride { get; set; }
        bool UseDefaultQuantity { get; set; }
        string QuantityOverride { get; set; }
    }

    /// <summary>
    /// The generic constraint lets row selection strategies build options of a concrete type
    /// through this factory.
    /// </summary>
    public interface IReportRowOptionFactory<TOption> where TOption: IReportRowOption
    {
        TOption DefaultTrimmedNoExtraQty();
        TOption DefaultNoExtraQty();
        TOption NewTrimmed(object extraQty);
        TOption New(object extraQty);
        TOption DefaultTrimmed(object extraQty);
        TOption Default(object extraQty);
        TOption NewTrimmedOverridenQtyAndName(object extraQty, string name);
        TOption NewOverridenQtyAndName(object extraQty, string name);
    }
}
