/*
 * Prints the integrated order slip through the Crystal Reports custom order flow. The row
 * selection is picked from the context's print mode, and the footer marks the slip as integrated.
 * The printer list merges the station setting with the printers configured for the order's service
 * kind.
 */
using System.Collections.Generic;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public class IntegratedCustomOrderPrintStrategy : CustomOrderPrintStrategy
    {
        public IntegratedCustomOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        protected override IRowSelectionStrategy<CrystalReportsReportRow, CrystalReportsReportRowOption> ModeBasedStrategy
        {
            get
            {
                // The mode is read only once; after the strategy is cached, a later change to
                // Context.PrintMode has no effect on this instance, and an unlisted mode throws
                // NotImplementedException.
                if (_modeBasedStrategy == null)
                {
                    switch (Context.PrintMode)
                    {
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.DefaultMode:
                            _modeBasedStrategy = new IntegratedDefault<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.QuantityDifference:
                            _modeBasedStrategy = new IntegratedQuantityDifference<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.NewItemsOnly:
                            _modeBasedStrategy = new IntegratedNewItemsOnly<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        case Zennenex.Infrastructure.Enums.KitchenPrinterEditedFactureMode.CurrentVersion:
                            _modeBasedStrategy = new IntegratedCurrentVersion<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        default:
                            throw new System.NotImplementedException("No strategy is defined for this mode.");
                    }
                }

                return _modeBasedStrategy;
            }
        }

        protected override string strPrinterDefinitionSource
        {
            get { return "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات "; }
        }

        protected override void SetFooter()
        {
            SetText(1, "txtMixedFacture", "چاپ یکپارچه");
        }

        protected override IEnumerable<string> GetPrinterNames()
        {
            var temp = new List<string>();
            // Setting entries are split on ',' or ';' without trimming or removing duplicates, so
            // "A; B" yields "A" and " B".
            if (!string.IsNullOrEmpty(Settings.AllOrderPrinterName))
            {
                temp.AddRange(Settings.AllOrderPrinterName.Split(',', ';'));
            }

            // Needs at least one FACTURE row. The lookup key joins "Order" with the first
            // facture's service kind, e.g. kind 2 gives "Order2", and the matches are appended
            // after the setting names.
            var rows = PrinterHelper.PrinterNames("PrintersSetting.xsd", "PrintersSetting.xml", "Order" + Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
            temp.AddRange(PrinterHelper.ExtractPrinterNames(rows));

            return temp;
        }
    }
}
