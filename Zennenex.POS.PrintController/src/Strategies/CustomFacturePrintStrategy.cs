/*
 * Prints a custom invoice through a Crystal Reports layout. Print loads the layout named by
 * GetReportName with the context's dataset, then runs a fixed chain of setters that fill report
 * parameters, text objects and formula flags, refreshes the report and sends it to printers. Every
 * setter reads the shared Report field and Context, and Print checks that Report is non-null
 * before calling any of them. MergeSimilarWares edits the FACTURE_CONTAINER table in place and
 * runs after SetDescriptionPriceText, so the description-price total is taken from the unmerged
 * rows. Printers come either from a printer-settings table keyed by the invoice service kind or
 * from the comma- or semicolon-separated invoice printer list in settings.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Zennenex.POS.Barcode;
using Zennenex.POS.Business;
using Zennenex.POS.BusinessLogic.Console.Online;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.DAL;
using Zennenex.Utility;
using Zennenex.Utility.Extenstion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web.Helpers;
using System.Windows.Forms;

namespace Zennenex.POS.PrintController.Strategies
{
    /// <summary>
    /// Crystal Reports strategy whose layout is either a numbered custom invoice or one of two
    /// default layouts, chosen by isUseDefault.
    /// </summary>
    public class CustomFacturePrintStrategy : CrystalReportPrintStrategy
    {
        /// <summary>
        /// Stays false when the one-argument constructor is used, so that constructor always leads
        /// to the numbered custom layout.
        /// </summary>
        private bool isUseDefault;

        public CustomFacturePrintStrategy(IPrintControllerContext context, bool isUseDefault)
            : base(context)
        {
            this.isUseDefault = isUseDefault;
        }

        public CustomFacturePrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Example: with isUseDefault false and CustomInvoiceNumber 3 the name is CustomInvoice3;
        /// with it true, an 8 cm default printer gives CustomInvoice1 and any other gives
        /// CustomInvoice2.
        /// </summary>
        private string GetReportName()
        {
            var factureName = "";
            if (!isUseDefault)
            {
                // A number of zero is overwritten with 1 in Settings itself, so later calls also
                // see 1 and the name is never CustomInvoice0.
                if (Settings.CustomInvoiceNumber == 0)
                {
                    Settings.CustomInvoiceNumber = 1;
                }
                factureName = string.Format("CustomInvoice{0}", Settings.CustomInvoiceNumber);
            }
            else
            {
                factureName = Settings.DefaultPrinterIs8cm ? "CustomInvoice1" : "CustomInvoice2";
            }
            return factureName;
        }

        /// <summary>
        /// Returns false only when the layout cannot be loaded; an exception in a later step is
        /// logged and shown in a message box, and the method then returns true.
        /// </summary>
        public override bool Print()
        {
            try
            {
                // Report is the base-class field that every setter below reads and writes.
                Report = ReportDocumentQueue.CreateLoadedReport(GetReportName(), Context.MultiFolderDataset);
                if (Report == null)
                {
                    return false;
                }
                // All parameters, texts and formula flags must be set before Refresh and printing;
                // the description-price total is computed here, before MergeSimilarWares changes
                // quantities and removes rows.
                SetDescriptionPriceText();
                MergeSimilarWares();
                SetInvoiceNumbersTexts();
                SetGarconTexts();
                SetExtraTexts();
                SetRegionTexts();
                SetMobileText();
                SetDiscountInfoTexts();
                SetFactureNumberText();
                SetOnlineInfo();
                Report.Refresh();
                SendAllToPrinters();
                return true;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ فاکتور سفارشی اتفاق افتاده است",

                    "خطایی در هنگام چاپ فاکتور سفارشی اتفاق افتاده است" + "\n" + ex, false, false);
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
            return true;
        }

        /// <summary>
        /// Chooses printers in one of two ways: rows from the printer-settings table, each printed
        /// Count times, or the FacturePrinterNames setting, each name printed FacturePrintCount
        /// times.
        /// </summary>
        private void SendAllToPrinters()
        {
            var path = "PPCServerWCFService.PrintersSetting.xsd";
            var oldpath = CurrentApplicationConfigFileUtility.ZennenexPOSPrinterSettingFilePath;
            var prefix = "Facture";
            var factureKindIn = Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN;
            // The lookup key is "Facture" plus the first invoice's service kind, so a service kind
            // of 2 gives Facture2.
            var datarow = PrinterHelper.PrinterNames(path, oldpath, prefix + factureKindIn.ToString());
            // Table rows are used only when the lookup returns a result and the print is not
            // direct. A direct print, a null result or an empty table all fall back to the
            // settings list.
            if (datarow != null && !Context.IsDirectPrint)
            {
                if (datarow.Count > 0)
                {
                    string errorSource = "منوی مدیریت -> تنظیمات چاپگرها";
                    foreach (DataRow row in datarow)
                    {
                        // Runs from 1 to Count inclusive, so a Count of 0 prints nothing for that
                        // row and a Count of 2 prints twice.
                        for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                        {
                            var printerName = (row["PrinterName"]).ToString();
                            // A blank printer name in a row means the station's default printer.
                            if (string.IsNullOrEmpty(printerName.Trim()))
                            {
                                printerName = Settings.DefaultPrinterName;
                            }

                            // An unavailable printer shows an error that names the settings menu
                            // to check, and that copy is skipped. The loops go on, so each
                            // remaining copy for the same printer shows the error again.
                            if (!PrinterHelper.IsPrinterAvailable(printerName))
                            {
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", @"پرینتر " + printerName + @" پیدا نشد.",
                               @"لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + errorSource,
                               false, false);
                            }
                            else
                            {
                                PrintToPrinter(printerName, 0);
                            }
                        }
                    }

                }
                else
                {
                    // Entries may be separated by commas or semicolons. Each entry is trimmed, and
                    // an empty entry maps to the default printer, which covers an empty setting as
                    // well.
                    string[] printerNames = Settings.FacturePrinterNames.Split(',', ';');
                    string errorSource = "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> پرینترهای فاکتور";
                    foreach (var printerName in printerNames)
                    {
                        var name = printerName.Trim();
                        if (string.IsNullOrEmpty(name.Trim()))
                        {
                            name = Settings.DefaultPrinterName;
                        }

                        // Prints FacturePrintCount copies per name and checks availability for
                        // each copy; a count of zero or less prints none.
                        for (int i = 0; i < Settings.FacturePrintCount; i++)
                        {
                            if (!PrinterHelper.IsPrinterAvailable(name))
                            {
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", @"پرینتر " + name + @" پیدا نشد.",
                               @"لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + errorSource,
                               false, false);
                            }
                            else
                            {
                                PrintToPrinter(name, 0);
                            }
                        }
                    }
                }
            }
            else
            {

                // Same settings-list path as the empty-table case, used for direct prints and when
                // the table lookup returns null.
                string errorSource = "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> پرینترهای فاکتور";
                string[] printerNames = Settings.FacturePrinterNames.Split(',', ';');
                foreach (var printerName in printerNames)
                {
                    var name = printerName.Trim();
                    if (string.IsNullOrEmpty(name.Trim()))
                    {
                        name = Settings.DefaultPrinterName;
                    }

                    for (int i = 0; i < Settings.FacturePrintCount; i++)
                    {
                        if (!PrinterHelper.IsPrinterAvailable(name))
                        {
                            Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", @"پرینتر " + name + @" پیدا نشد.",
                           @"لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + errorSource,
                           false, false);
                        }
                        else
                        {
                            PrintToPrinter(name, 0);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sums quantity times description price over every line item, skipping rows where either
        /// value is null, and passes the total as the FactureDescriptionPrice parameter. Example:
        /// rows of 2 × 5000 and 1 × 3000 give 13000. Any failure, such as a parameter missing from
        /// the layout, is only logged.
        /// </summary>
        private void SetDescriptionPriceText()
        {
            try
            {
                double descriptionPrince = 0;
                foreach (var descOfFature in Context.MultiFolderDataset.FACTURE_CONTAINER)
                {
                    if (!descOfFature.IsFACTURE_CONTAINER_DESCRIPTION_PRICE_INNull()
                        && !descOfFature.IsFACTURE_CONTAINER_WARE_QUANTITY_VCNull())
                    {
                        descriptionPrince += (descOfFature.FACTURE_CONTAINER_WARE_QUANTITY_VC * descOfFature.FACTURE_CONTAINER_DESCRIPTION_PRICE_IN);
                    }
                }
                var pValue = new ParameterDiscreteValue { Value = descriptionPrince };
                Report.ParameterFields["FactureDescriptionPrice"].CurrentValues.Add(pValue);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Lists every invoice id only when the print covers more than one invoice; ids 12 and 15
        /// make the text end in "12, 15". Errors are ignored.
        /// </summary>
        private void SetFactureNumberText()
        {
            if (Context.FactureIds.Count <= 1)
            {
                return;
            }
            try
            {
                string text = "فاکتور مختلط: " + string.Join(", ", Context.FactureIds);
                this.SetText(1, "txtFacturesNumber", text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads discount-group usage for the current invoice. The restaurant discount and the
        /// group discount are each shown only when the amount is non-zero and was not already
        /// applied on the invoice; both titles use the discount group's name.
        /// </summary>
        private void SetDiscountInfoTexts()
        {
            DiscountGroupUsage usageInfo = DiscountGroupController.GetDiscountGroupUsageInfo(Context.FactureId);
            int groupDiscountPrice = 0;
            string groupDiscountTitle = string.Empty;
            int restaurantDiscountPrice = 0;
            string restaurantDiscountTitle = string.Empty;
            if (usageInfo == null)
            {
                return;
            }
            // The non-short-circuit & evaluates both bool operands, which gives the same result as
            // && here.
            if (usageInfo.RestaurantDiscountPrice != 0 & !usageInfo.IsRestaurantDiscountAppliedOnFacture)
            {
                restaurantDiscountPrice = usageInfo.RestaurantDiscountPrice;
                restaurantDiscountTitle = "تخفیف " + usageInfo.DiscountGroups.Name + ":";
            }
            if (usageInfo.GroupDiscountPrice != 0 & !usageInfo.IsGroupDiscountAppliedOnFacture)
            {
                groupDiscountPrice = usageInfo.GroupDiscountPrice;
                groupDiscountTitle = "تخفیف " + usageInfo.DiscountGroups.Name + ":";
            }
            // Each parameter and each text has its own try block, so a layout that lacks one
            // object still gets the others.
            if (restaurantDiscountPrice != 0)
            {
                try
                {
                    ParameterField field = Report.ParameterFields["DiscountGroupRestaurantDiscountPrice"];
                    ParameterDiscreteValue value2 = new ParameterDiscreteValue
                    {
                        Value = restaurantDiscountPrice
                    };
                    field.CurrentValues.Add(value2);
                }
                catch
                {
                }
                try
                {
                    this.SetText(1, "TextDiscountGroupRestaurantDiscountTitle", restaurantDiscountTitle);
                }
                catch
                {
                }
            }
            // Returning here skips only the group-discount fields; the restaurant fields above
            // have already been set.
            if (groupDiscountPrice == 0)
            {
                return;
            }
            try
            {
                ParameterField field2 = Report.ParameterFields["DiscountGroupGroupDiscountPrice"];
                ParameterDiscreteValue value3 = new ParameterDiscreteValue
                {
                    Value = groupDiscountPrice
                };
                field2.CurrentValues.Add(value3);
            }
            catch
            {
            }
            try
            {
                this.SetText(1, "TextDiscountGroupGroupDiscountTitle", groupDiscountTitle);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the invoice's ready-SMS number when present, otherwise the first member's mobile.
        /// Nothing is written when both are empty, and any error, such as an empty MEMBER table, is
        /// swallowed.
        /// </summary>
        private void SetMobileText()
        {
            try
            {
                string mobile = "";
                if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull()
                    && !string.IsNullOrEmpty(Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER))
                {
                    mobile = Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER;
                }
                else
                {
                    mobile = Context.MultiFolderDataset.MEMBER[0].MEMBER_MOBILE_VC;
                }
                if (!string.IsNullOrEmpty(mobile))
                {
                    SetText(1, "txtMemberMobile", "موبایل : " + mobile);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the pay-off type, output and service texts from the prepared report texts, plus
        /// an edit label when a previous version exists. Formula flags are only ever set to 1 here,
        /// so otherwise the layout's own formula text stays in effect.
        /// </summary>
        private void SetExtraTexts()
        {
            SetText(1, "txtPayOffType", Context.ReportTexts.strPayOffType);
            SetText(1, "txtFactureOutput", Context.ReportTexts.strFacOutput);
            // Example: an edit count of 2 prints the label followed by "(2)". Without a previous
            // version the text is empty.
            SetText(1, "txtFactureEditNumber", Context.MultiFolderDatasetPreviousVersion == null ? "" : "ویرایش (" + Context.MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount.ToString() + ")");
            SetText(1, "txtServiceName", Context.ReportTexts.strFacService);
            if (Settings.IsBarcodeScannerActive)
            {
                Report.DataDefinition.FormulaFields["IsBarcodeEnable"].Text = "1";
            }
            if (Settings.ShowSumOnFacture)
            {
                Report.DataDefinition.FormulaFields["CanShowTotalPrice"].Text = "1";
            }
        }

        /// <summary>
        /// Used only when the print covers more than one invoice. Rows with the same ware, the same
        /// description text and the same price are folded into the first such row by adding their
        /// quantities, and the folded rows are then deleted.
        /// </summary>
        private void MergeSimilarWares()
        {
            var delIds = new List<int>();
            if (Context.FactureCount > 1)
            {
                var processedWareIds = new List<int>();
                foreach (var ware in Context.MultiFolderDataset.FACTURE_CONTAINER)
                {
                    // processedWareIds lets each ware id act as a merge target only once, at its
                    // first row, so rows already folded in are never targets themselves.
                    if (!processedWareIds.Contains(ware.WARE_ID))
                    {
                        // The filter matches rows by ware id and excludes the current row by its
                        // container id.
                        var sameWares = (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                            Context.MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} and FACTURE_CONTAINER_ID <> {1}", ware.WARE_ID.ToString(), ware.FACTURE_CONTAINER_ID));
                        for (int i = 0; i < sameWares.Length; i++)
                        {
                            var sameWare = sameWares[i];
                            // Rows of the same ware with a different description or price stay
                            // separate. Example: rows A (qty 1), B (qty 2) and C (qty 1, another
                            // price) of one ware leave A at qty 3, delete B and leave C unchanged.
                            if (ware.ALL_DESCRIPTIONS_VC == sameWare.ALL_DESCRIPTIONS_VC)
                            {
                                if (sameWare.FACTURE_CONTAINER_WARE_PRICE_IN == ware.FACTURE_CONTAINER_WARE_PRICE_IN)
                                {
                                    ware.FACTURE_CONTAINER_WARE_QUANTITY_VC += sameWare.FACTURE_CONTAINER_WARE_QUANTITY_VC;
                                    delIds.Add(sameWare.FACTURE_CONTAINER_ID);
                                }
                            }
                        }
                    }
                    processedWareIds.Add(ware.WARE_ID);
                }
            }
            // Deletion waits until the loop has ended, because removing DataTable rows while a
            // foreach enumerates them makes the enumeration throw.
            foreach (var factureContainerId in delIds)
            {
                // A ware is a merge target only once, so each id appears in delIds once and its
                // row is still in the table when it is looked up.
                var foundRows = ((MultiFolderDataSet.FACTURE_CONTAINERRow[])Context.MultiFolderDataset.FACTURE_CONTAINER.Select(String.Format("FACTURE_CONTAINER_ID = {0}", factureContainerId)));
                Context.MultiFolderDataset.FACTURE_CONTAINER.RemoveFACTURE_CONTAINERRow(foundRows.First());
            }
        }

        /// <summary>
        /// With more than one FACTURE row, writes the comma-joined ids to Text14 in section 17.
        /// Otherwise it suppresses that section and sets the object's height to 0. Errors are
        /// logged.
        /// </summary>
        private void SetInvoiceNumbersTexts()
        {
            try
            {
                if (Context.MultiFolderDataset.FACTURE.Select(p => p.FACTURE_ID.ToString()).Count() > 1)
                {
                    this.SetText(17, "Text14", "فاکتورهای  :  " + String.Join(",", Context.MultiFolderDataset.FACTURE.Select(p => p.FACTURE_ID.ToString())));
                }
                else
                {
                    Report.ReportDefinition.Sections[17].SectionFormat.EnableSuppress = true;
                    Report.ReportDefinition.Sections[17].ReportObjects["Text14"].Height = 0;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the first invoice's delivered-by id, or 0 when that id is null or -1, so callers
        /// treat 0 as meaning none.
        /// </summary>
        private int GetGarconId()
        {
            if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_OUTPUT_DELIVEREDBY_IDNull())
            {
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_DELIVEREDBY_ID != -1)
                {
                    return Context.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_DELIVEREDBY_ID;
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Writes the name found for the id to cashierText. Nothing is written when the id is 0 or
        /// the name is empty, and errors are logged.
        /// </summary>
        private void SetGarconTexts()
        {
            try
            {
                var garconId = GetGarconId();
                if (garconId == 0)
                    return;
                var gName = Datalayer.GetGarconName(garconId);
                if (string.IsNullOrEmpty(gName))
                    return;
                SetText(1, "cashierText", garconId == 0 ?
                    "صندوقدار : " + Context.MultiFolderDataset.FACTURE[0].USERSRow.USERS_FULL_NAME_VC :
                    "گارسن : " + gName);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Skips when the first member has no region; otherwise shows the name from the matching
        /// REGION row. If no row matches, regions[0] throws and the error is only logged.
        /// </summary>
        private void SetRegionTexts()
        {
            if (Context.MultiFolderDataset.MEMBER[0].IsREGION_IDNull())
                return;
            try
            {
                var regions = ((MultiFolderDataSet.REGIONRow[])Context.MultiFolderDataset.REGION.Select(
                   String.Format("REGION_ID = {0}", Context.MultiFolderDataset.MEMBER[0].REGION_ID)));
                SetText(1, "txtRegion", "منطقه : " + regions[0].REGION_NAME_VC);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Works only for a single-invoice print whose online order info has a positive order id.
        /// It then turns on the online formula flag and fills the customer, payment and coupon
        /// texts.
        /// </summary>
        private void SetOnlineInfo()
        {
            if (Context.FactureIds.Count != 1)
            {
                return;
            }
            var info = Zennenex.POS.BusinessLogic.Console.Online.Online.GetOnlineOrderSourceInfo(Context.FactureIds.First(), false);
            if (info == null || info.OnlineOrderId <= 0)
            {
                return;
            }

            Report.DataDefinition.FormulaFields["IsOnlineEnable"].Text = "1";
            string couponData = "";

            if (info.CouponType != null)
            {
                // The coupon type number is cast to the CouponType enum to get its display name.
                // For type 3 the coupon title is added on a new line, and the whole text is
                // wrapped in asterisks.
                couponData = "***این سفارش دارای کوپن " + ((CouponType)info.CouponType).GetDisplayName() + " است.";
                if (info.CouponType == 3)
                {
                    couponData += "\n(" + info.CouponTitle + ")";
                }
                couponData += "***";

                Report.DataDefinition.FormulaFields["IsOnlineCouponEnable"].Text = "1";
            }
            // A payment method of 3 prints a fixed label; any other value leaves the text empty.
            string paymentData = info.PaymentMethod == 3 ? "تسویه شده آنلاین" : "";
            // The customer name and the order id are written on two lines, for example the name
            // above 5021.
            SetText(1, "txtOnlineInfo", info.CustomerFriendlyName + "\r\n" + info.OnlineOrderId);
            SetText(1, "txtOnlinePayOff", paymentData);
            SetText(1, "txtOnlineCoupon", couponData);
        }
    }
}
