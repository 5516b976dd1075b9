/*
 * Defines the Crystal Reports kind of report row: a factory that wraps a facture container row and
 * its option into a CrystalReportsReportRow, and the option type that records how a row is shown.
 * CustomOrderPrintStrategy gives a new factory of each kind to its row selector.
 */
using Zennenex.POS.PrintController.BaseClasses;

namespace Zennenex.POS.PrintController.Strategies.Order.RowSelection
{
    public class CrystalReportsReportRowFactory : ReportRowFactory<CrystalReportsReportRow, CrystalReportsReportRowOption>
    {
        public override CrystalReportsReportRow Create(MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow, CrystalReportsReportRowOption option)
        {
            return new CrystalReportsReportRow(factureContainerRow, option);
        }
    }

    public class CrystalReportsReportRow : ReportRow<CrystalReportsReportRowOption>
    {
        public CrystalReportsReportRow(MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow, CrystalReportsReportRowOption option) : base(factureContainerRow, option) { }
    }

    public class CrystalReportsReportRowOption : IReportRowOption
    {
        public bool Starred { get; set; }

        public bool TrimName { get; set; }

        public bool UseExtraQuantity { get; set; }

        public object ExtraQuantityValue { get; set; }

        public string NameOverride { get; set; }

        public string QuantityOverride { get; set; }
        /// <summary>
        /// Both defaults start true; ToString shows QuantityOverride only once UseDefaultQuantity
        /// is false.
        /// </summary>
        public bool UseDefaultName { get; set; } = true;
        public bool UseDefaultQuantity { get; set; } = true;

        /// <summary>
        /// For example, Starred with UseDefaultQuantity false, QuantityOverride 2 and
        /// UseExtraQuantity false gives "** Quantity=2 ExtraQuantity=nil".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} Quantity={1} ExtraQuantity={2}", Starred ? "**" : "", UseDefaultQuantity ? "Default" : QuantityOverride, UseExtraQuantity ? ExtraQuantityValue : "nil");
        }
    }
}
