/*
 * Prints the CustomOrder report once for each printer entry in the MixedOrderPrint setting, each
 * copy limited to wares whose production place ids belong to that entry. Each ';'-separated token
 * is parsed first. Tokens are skipped when they fail the service-type or saloon checks, match no
 * ware in the order, or select no containers. For the rest, it loads a fresh report, adds the
 * place filter to the base selection formula, sets up the report and prints to the token's
 * printer. The row selector is chosen from PrintMode once and reused for every token.
 */
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Zennenex.POS.PrintController.Strategies
{
    public class MixedCustomOrderPrintStrategy : CustomOrderPrintStrategy
    {
        /// <summary>
        /// Empty because this class reports a missing printer with its own text in
        /// SendReportToPrinters.
        /// </summary>
        protected override string strPrinterDefinitionSource { get { return string.Empty; } }

        protected override IRowSelectionStrategy<CrystalReportsReportRow, CrystalReportsReportRowOption> ModeBasedStrategy
        {
            get
            {
                if (_modeBasedStrategy == null)
                {
                    // An unlisted mode throws on every read, since nothing gets cached; Print
                    // catches it for each token and shows the error.
                    switch (Context.PrintMode)
                    {
                        case KitchenPrinterEditedFactureMode.DefaultMode:
                            _modeBasedStrategy = new MixedDefault<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        case KitchenPrinterEditedFactureMode.QuantityDifference:
                            _modeBasedStrategy = new MixedQuantityDifference<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        case KitchenPrinterEditedFactureMode.NewItemsOnly:
                            _modeBasedStrategy = new MixedNewItemsOnly<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;
                        case KitchenPrinterEditedFactureMode.CurrentVersion:
                            _modeBasedStrategy = new MixedCurrentVersion<CrystalReportsReportRow, CrystalReportsReportRowOption>();
                            break;

                        default:
                            throw new NotImplementedException("No strategy is defined for this mode.");
                    }
                }

                return _modeBasedStrategy;
            }
        }

        public MixedCustomOrderPrintStrategy(IPrintControllerContext context) : base(context) { }

        public override bool Print()
        {
            // An empty setting still yields one empty token, which goes through parsing like any
            // other.
            var giveFoodPlaceIdMappedByNames = Settings.MixedOrderPrint.Split(';');
            foreach (var printerInfoItem in giveFoodPlaceIdMappedByNames)
            {
                try
                {
                    var tokenParseResult = ParseMixedOrderPrintToken(printerInfoItem);
                    if (tokenParseResult == null)
                    {
                        // A null parse result ends the whole method with false, so no later token
                        // is printed.
                        return false;
                    }
                    if (!tokenParseResult.controlServiceType || tokenParseResult.controlSaloon == false)
                    {
                        continue;
                    }
                    if (IsAllEmpty(tokenParseResult))
                    {
                        continue;
                    }

                    SelectAffectedFactureContainers(tokenParseResult);
                    if (!(AffectedFactureContainers.Any()))
                    { continue; }

                    // A new report is loaded for each token, so one token's selection formula and
                    // fields do not carry over into the next.
                    Report = ReportDocumentQueue.CreateLoadedReport("CustomOrder", Context.MultiFolderDataset);
                    if (Report == null)
                    {
                        return false;
                    }
                    SetStrSelect(tokenParseResult);
                    SetupReport();
                    SendReportToPrinters(tokenParseResult);
                }
                catch (Exception exc)
                {
                    // Errors are shown and logged per token, and the loop goes on with the next
                    // entry.
                    Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ مختلط آشپزخانه اتفاق افتاده است", "خطایی در هنگام چاپ سفارش سفارشی اتفاق افتاده است\n" + exc.ToString(), false, false);
                    LoggerHelper.Log(exc, Context, MethodBase.GetCurrentMethod());
                }
            }
            return true;
        }

        #region Helpers

        /// <summary>
        /// Appends the token's place ids to the base formula. For example, (A OR B) becomes (A OR
        /// B) AND {WARE.GIVE_FOOD_PLACE_ID} IN [3,5].
        /// </summary>
        void SetStrSelect(MixedOrderTokenParseResult tokenParseResult)
        {
            base.SetStrSelect();
            Report.RecordSelectionFormula += " AND {WARE.GIVE_FOOD_PLACE_ID} IN [" + string.Join(",", tokenParseResult.giveFoodPlaceIds) + "] ";
        }

        protected override void SetFooter()
        {
            SetText(1, "txtMixedFacture", "فیش ترکیبی");
        }

        /// <summary>
        /// Returns true when no ware in the order has a production place in the token, which makes
        /// Print skip it. Containers with a ware row are matched to WARE rows by WARE_ID. An order
        /// with no such wares also gives true, since All over an empty list is true.
        /// </summary>
        bool IsAllEmpty(MixedOrderTokenParseResult tokenParseResult)
        {
            List<bool> flags = new List<bool>();
            foreach (var item in Context.MultiFolderDataset.FACTURE_CONTAINER.Where(x => x.WARERow != null))
            {
                foreach (MultiFolderDataSet.WARERow ware in Context.MultiFolderDataset.WARE.Select(string.Format("WARE_ID = {0}", item.WARE_ID)))
                {
                    if (tokenParseResult.giveFoodPlaceIds.Contains(ware.GIVE_FOOD_PLACE_ID))
                    {
                        flags.Add(false);
                    }
                    else
                    {
                        flags.Add(true);
                    }
                }
            }
            return flags.All(i => i);
        }

        void SendReportToPrinters(MixedOrderTokenParseResult tokenParseResult)
        {
            // The resolved name is written back into the token, so the message shows the name
            // actually checked.
            tokenParseResult.printerName = PrinterHelper.GetOrDefault(tokenParseResult.printerName);
            if (!PrinterHelper.IsPrinterAvailable(tokenParseResult.printerName))
            {
                string strPrinterDefinition = "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید";
                Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", tokenParseResult.printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + strPrinterDefinition, false, false);
                return;
            }
            PrintToPrinter(tokenParseResult.printerName, 0);
        }

        /// <summary>
        /// Yields nothing because printing here goes to the token's printer, not through the base
        /// class's per-name loop.
        /// </summary>
        protected override IEnumerable<string> GetPrinterNames()
        {
            yield break;
        }

        #endregion Helpers
    }
}
