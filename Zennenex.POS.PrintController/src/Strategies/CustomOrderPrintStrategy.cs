/*
 * Builds and prints a kitchen order ticket from the CustomOrder Crystal report for the current
 * facture. Print first asks the subclass's row selector (ModeBasedStrategy) for affected facture
 * container rows and returns false when there are none. Only then does it load the report, narrow
 * the report's record selection to those container ids, and fill formula fields and text objects
 * through SetupReport. It then sends the report to every printer that GetPrinterNames yields.
 * Subclasses supply the row selector, the printer names, the footer text and the text shown when a
 * printer is missing. All helpers write to the inherited Report, so they need a loaded report.
 */
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zennenex.POS.PrintController.Strategies
{
    public abstract class CustomOrderPrintStrategy : CrystalReportPrintStrategy
    {
        /// <summary>
        /// Backing field for ModeBasedStrategy; MixedCustomOrderPrintStrategy fills it on the first
        /// read and returns the same selector afterwards.
        /// </summary>
        protected IRowSelectionStrategy<CrystalReportsReportRow, CrystalReportsReportRowOption> _modeBasedStrategy;

        protected abstract IRowSelectionStrategy<CrystalReportsReportRow, CrystalReportsReportRowOption> ModeBasedStrategy { get; }

        /// <summary>
        /// Called from SetupReport after the quantity and edit-marker steps, to write text that
        /// belongs only to the subclass.
        /// </summary>
        protected abstract void SetFooter();

        public CustomOrderPrintStrategy(IPrintControllerContext context) : base(context) { }

        #region Helpers

        /// <summary>
        /// Needs Report already loaded, which Print ensures before calling this. Each step writes
        /// its own formula fields or text objects, except that SetQuantities also runs SetIsEdited
        /// itself.
        /// </summary>
        protected void SetupReport()
        {
            SetShowGuestCount();
            SetQuantities();
            SetIsEdited();
            SetFooter();
            SetMisc();
            SetOnlineInfo();
        }

        /// <summary>
        /// IsCancel becomes 1 when the facture's accounting-kind flag is set or the kitchen is to
        /// be told of a table change, and 0 otherwise. Only the table-change case also fills the
        /// deleted text from the first NotifyKitchen row.
        /// </summary>
        protected void SetMisc()
        {
            //0 for normal - 
            //1 for cancel text print -
            if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN
                 || Context.NotifyKitchenOnChangedTable)
            {
                Report.DataDefinition.FormulaFields["IsCancel"].Text = "1";
                if (Context.NotifyKitchenOnChangedTable)
                {
                    SetText(1, "txtDeletedText", Context.MultiFolderDataset.NotifyKitchen[0].NotifyText);
                }
            }
            else
            {
                Report.DataDefinition.FormulaFields["IsCancel"].Text = "0";
            }
            // The facture output text comes from the context's report texts and is written
            // whatever the cancel state is.
            var strFacOutput = Context.ReportTexts.strFacOutput;
            SetText(1, "txtFactureOutput", strFacOutput);

            // The edit label is empty when there is no previous version; otherwise it shows the
            // edited total count in parentheses, e.g. a count of 3 prints as (3) after the label.
            SetText(1, "txtFactureEditNumber", Context.MultiFolderDatasetPreviousVersion == null ? "" :
                string.Format("ویرایش ({0})", Context.MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount));
        }

        /// <summary>
        /// Online info is looked up only when exactly one facture id is being printed. With several
        /// ids, no info, or an order id of zero or less, IsOnlineEnable and txtOnlineInfo keep what
        /// the loaded report already holds.
        /// </summary>
        protected void SetOnlineInfo()
        {
            if (Context.FactureIds.Count == 1)
            {
                var onlineOrderInfo = Zennenex.POS.BusinessLogic.Console.Online.Online.GetOnlineOrderSourceInfo(Context.FactureIds.First(), false);
                if (onlineOrderInfo != null && onlineOrderInfo.OnlineOrderId > 0)
                {
                    Report.DataDefinition.FormulaFields["IsOnlineEnable"].Text = "1";
                    // The customer-facing source name and the online order id are printed on two
                    // separate lines.
                    SetText(1, "txtOnlineInfo", onlineOrderInfo.CustomerFriendlyName + "\r\n" + onlineOrderInfo.OnlineOrderId.ToString());
                }
            }
        }

        /// <summary>
        /// Any exception, such as a missing formula field or an empty FACTURE table, is swallowed
        /// so the guest count cannot stop the print; the field then keeps its template value.
        /// </summary>
        protected void SetShowGuestCount()
        {
            //if enabled printing of GuestCount on the Print Facture
            try
            {
                if (Settings.ShowGuestCount)
                {
                    // When enabled, the field holds the guest count itself, so a count of 0 prints
                    // the same as the setting being off.
                    Report.DataDefinition.FormulaFields["ShowGuestCount"].Text = Context.MultiFolderDataset.FACTURE[0].FACTURE_GUEST_COUNT_IN.ToString();
                }
                else
                {
                    Report.DataDefinition.FormulaFields["ShowGuestCount"].Text = "0";
                }
            }
            catch { }
        }

        private void showOrHideByColor()
        {
            //if IsEdited then the quantities may have been changed; in which case, we print the supplementary quantity column and this row
            //else, we hide the quantity column since the quantities are identical
            if (Context.IsItemsEdited)
            {
                ShowExtraQuantity();
            }
            else
            {
                HideExtraQuantity();
            }
        }

        private void ShowExtraQuantity()
        {
            SetFieldObjectColor(3, "PreviousQuantity1", System.Drawing.Color.Black);
            SetTextObjectColor(3, "TextPreviousQuantityTitle", System.Drawing.Color.Black);
        }

        /// <summary>
        /// Painting the field and its title white makes them invisible on the printout without
        /// removing them from the layout; ShowExtraQuantity paints them black again.
        /// </summary>
        private void HideExtraQuantity()
        {
            SetFieldObjectColor(3, "PreviousQuantity1", System.Drawing.Color.White);
            SetTextObjectColor(3, "TextPreviousQuantityTitle", System.Drawing.Color.White);
        }

        /// <summary>
        /// Chooses what the previous-quantity column means from PrintMode, through the
        /// showDifference formula (0, 1 or 2) and the column title, and then sets its visibility.
        /// For example, QuantityDifference sets showDifference to 1 and the difference title, and
        /// the column shows only when items were edited.
        /// </summary>
        protected void SetQuantities()
        {
            switch (Context.PrintMode)
            {
                case KitchenPrinterEditedFactureMode.DefaultMode:
                    Report.DataDefinition.FormulaFields["showDifference"].Text = "0";
                    SetText(1, "TextPreviousQuantityTitle", "تعداد قبلی");
                    showOrHideByColor();
                    break;

                case KitchenPrinterEditedFactureMode.QuantityDifference:
                    Report.DataDefinition.FormulaFields["showDifference"].Text = "1";
                    SetText(1, "TextPreviousQuantityTitle", "اختلاف");
                    showOrHideByColor();
                    break;

                // NewItemsOnly always hides the column; showDifference is 2 only when items were
                // edited, else 0.
                case KitchenPrinterEditedFactureMode.NewItemsOnly:
                    if (Context.IsItemsEdited)
                    {
                        Report.DataDefinition.FormulaFields["showDifference"].Text = "2";
                    }
                    else
                    {
                        Report.DataDefinition.FormulaFields["showDifference"].Text = "0";
                    }
                    SetFieldObjectColor(3, "PreviousQuantity1", System.Drawing.Color.White);
                    SetTextObjectColor(3, "TextPreviousQuantityTitle", System.Drawing.Color.White);
                    break;

                // CurrentVersion clears the title and hides the column whatever the edit state.
                case KitchenPrinterEditedFactureMode.CurrentVersion:
                    Report.DataDefinition.FormulaFields["showDifference"].Text = "0";
                    SetText(1, "TextPreviousQuantityTitle", "");
                    HideExtraQuantity();
                    break;
                // Any other mode leaves these fields as the template has them, but the edit marker
                // below is still set.
                default:
                    break;
            }
            SetIsEdited();
        }

        /// <summary>
        /// The changed marker in section 2 shows (black) whenever the facture is edited. Otherwise
        /// it shows only for the first order print when a previous version exists with a different
        /// service kind. For example, print number 1 with previous kind 2 and current kind 1 shows
        /// it; any other case hides it (white).
        /// </summary>
        protected void SetIsEdited()
        {
            if (Context.IsEdited)
            {
                SetTextObjectColor(2, "TextFactureChanged", System.Drawing.Color.Black);
            }
            else
            {
                //IF the facture has been cancelled by the kitchen then there is a chance this the user cancelled the facture before the kitchen could start cooking it (in this case no modification has been made).
                //if the facture was cancelled and new facture was added, then there will exist a previous version.
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1 && Context.MultiFolderDatasetPreviousVersion != null && Context.MultiFolderDatasetPreviousVersion.FACTURE[0] != null && Context.MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_SERVICE_KIND_IN != Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
                {
                    SetTextObjectColor(2, "TextFactureChanged", System.Drawing.Color.Black);
                }
                else
                {
                    SetTextObjectColor(2, "TextFactureChanged", System.Drawing.Color.White);
                }
            }
        }

        /// <summary>
        /// Each configured name is trimmed and resolved through PrinterHelper.GetOrDefault before
        /// the availability check. The missing-printer message ends with strPrinterDefinitionSource
        /// on a new line.
        /// </summary>
        private void SendReportToPrinters()
        {
            foreach (string strPrinterName in GetPrinterNames())
            {
                string strSelectedPrinterName = PrinterHelper.GetOrDefault(strPrinterName.Trim());
                // An unavailable or failing printer shows a message and is skipped, and the
                // remaining printers still print.
                if (!PrinterHelper.IsPrinterAvailable(strSelectedPrinterName))
                {
                    Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", strSelectedPrinterName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + strPrinterDefinitionSource, false, false);
                    continue;
                }
                try
                {
                    PrintToPrinter(strSelectedPrinterName, 0);
                }
                catch (Exception exc)
                {
                    Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها", "نام چاپگرها را درست وارد نکرده اید" + exc.ToString(), false, false);
                }
            }
        }

        /// <summary>
        /// Set by SelectAffectedFactureContainers and read by Print and SetStrSelect. It is a lazy
        /// projection, so each enumeration builds the containers again from the selector's rows.
        /// </summary>
        protected IEnumerable<AffectedFactureContainer> AffectedFactureContainers { get; private set; }

        /// <summary>
        /// tokenParseResult is handed to the row selector unchanged. Print in this class passes
        /// null, while MixedCustomOrderPrintStrategy passes the parsed printer token. New row and
        /// option factories are made on every call.
        /// </summary>
        protected virtual void SelectAffectedFactureContainers(MixedOrderTokenParseResult tokenParseResult = null)
        {
            AffectedFactureContainers = ModeBasedStrategy.GetAffectedRows(Context, new CrystalReportsReportRowFactory(), new CrystalReportsReportRowOptionFactory(), tokenParseResult)
                .Select(x => new AffectedFactureContainer(x));
        }

        /// <summary>
        /// Holds the two container ids that SetStrSelect filters the report on.
        /// </summary>
        public struct AffectedFactureContainer
        {
            public AffectedFactureContainer(CrystalReportsReportRow row)
            {
                CurrentId = row.FactureContainerRow.FACTURE_CONTAINER_ID;
                // A null last-version id becomes 0, which SetStrSelect drops as having no previous
                // container.
                PreviousId = row.FactureContainerRow.IsFACTURE_CONTAINER_LAST_VERSION_IDNull() ? 0 : row.FactureContainerRow.FACTURE_CONTAINER_LAST_VERSION_ID;
            }

            public int CurrentId;
            public int PreviousId;
        }

        /// <summary>
        /// Builds a Crystal record selection from the affected container ids, dropping ids of 0 or
        /// less. For example, containers (10, 7) and (11, 0) give current ids [10,11] and previous
        /// ids [7]. The formula is then ( {FACTURE_CONTAINER.FACTURE_CONTAINER_ID} IN [10,11] OR
        /// {FACTURE_CONTAINER.FACTURE_CONTAINER_LAST_VERSION_ID} IN [7] ).
        /// </summary>
        protected virtual void SetStrSelect()
        {
            var AffectedFactureContainers_CurrentIdsOnly = AffectedFactureContainers.Where(x => x.CurrentId > 0).ToArray();
            var AffectedFactureContainers_PreviousIdsOnly = AffectedFactureContainers.Where(x => x.PreviousId > 0).ToArray();
            var _CurrentIdsOnly_hasValue = AffectedFactureContainers_CurrentIdsOnly.Any();
            var _PreviousIdsOnly_hasValue = AffectedFactureContainers_PreviousIdsOnly.Any();

            string strSelect_Current = " {FACTURE_CONTAINER.FACTURE_CONTAINER_ID} IN [" + string.Join(",", AffectedFactureContainers_CurrentIdsOnly.Select(x => x.CurrentId)) + "] ";
            string strSelect_Previous = " {FACTURE_CONTAINER.FACTURE_CONTAINER_LAST_VERSION_ID} IN [" + string.Join(",", AffectedFactureContainers_PreviousIdsOnly.Select(x => x.PreviousId)) + "] ";

            if (
                    _CurrentIdsOnly_hasValue
                    &
                    _PreviousIdsOnly_hasValue
                )
            {
                // The parentheses keep the OR together, so a filter appended with AND, as
                // MixedCustomOrderPrintStrategy does, applies to both parts.
                Report.RecordSelectionFormula = "(" + strSelect_Current + " OR " + strSelect_Previous + ")";
            }
            else if (_CurrentIdsOnly_hasValue)
            {
                Report.RecordSelectionFormula = strSelect_Current;
            }
            else if (_PreviousIdsOnly_hasValue)
            {
                Report.RecordSelectionFormula = strSelect_Previous;
            }
            else
            {
                // With no usable ids, the formula is left as it was and only a log entry is
                // written.
                LoggerHelper.Log(string.Format("no facture container available for factureId = {0}", Context.FactureId), MethodBase.GetCurrentMethod());
            }
        }

        #endregion Helpers

        /// <summary>
        /// Names that SendReportToPrinters walks through; an empty sequence prints nothing.
        /// </summary>
        protected abstract IEnumerable<string> GetPrinterNames();

        /// <summary>
        /// Text appended to the missing-printer message on its own line.
        /// </summary>
        protected abstract string strPrinterDefinitionSource { get; }

        /// <summary>
        /// Returns false when no containers are affected or the report cannot be loaded, and true
        /// otherwise. That includes after an exception, which is shown to the user and logged, not
        /// thrown.
        /// </summary>
        public override bool Print()
        {
            try
            {
                // Rows are selected before the report is loaded, so an order with no affected
                // containers returns without loading one.
                SelectAffectedFactureContainers();
                if (!AffectedFactureContainers.Any())
                {
                    return false;
                }

                Report = ReportDocumentQueue.CreateLoadedReport("CustomOrder", Context.MultiFolderDataset);
                if (Report == null)
                {
                    LoggerHelper.Log("CustomOrder report was null.", Context, MethodBase.GetCurrentMethod());
                    return false;
                }

                // The selection formula is set before setup and printing because it decides which
                // container rows the report prints.
                SetStrSelect();
                SetupReport();
                SendReportToPrinters();
            }
            catch (Exception exc)
            {
                Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ آشپزخانه سفارشی اتفاق افتاده است", "خطایی در هنگام چاپ سفارش سفارشی اتفاق افتاده است\n" + exc.ToString(), false, false);
                LoggerHelper.Log(exc, Context, MethodBase.GetCurrentMethod());
            }
            return true;
        }
    }
}
