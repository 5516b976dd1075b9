/*
 * Prints sales invoices and item labels with Crystal Reports, and a cashier pay-off summary. The
 * invoice path reads the shared MultiFolderDataset, merges matching item rows of mixed invoices,
 * loads an .rpt template, fills its parameters and text objects, and then sends copies to
 * printers. Those printers come from an XML printer-settings file or from the station's
 * comma/semicolon printer list. The label path turns each unit of a label-flagged item into one
 * row of a separate label dataset and prints it on the configured label printer.
 * MultiFolderDataset, FactureIds and the strPayOffType/strFacOutput/strFacService texts must be
 * filled before either print method is called.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using Zennenex.POS.PrintController.BaseClasses;
using CrystalDecisions.Shared;
using Zennenex.POS.Business;
using Zennenex.POS.PrintController.Accounting.DAL;
using System.Threading.Tasks;
using Zennenex.Infrastructure.Setting;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        #region Properties
        /// <summary>
        /// Static initializers within one file run in textual order, so this is set before Logger
        /// below reads it.
        /// </summary>
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        #endregion
        #region Functions
        #region نوع فاکتور سفارشی
        /// <summary>
        /// Builds and prints the custom invoice. When isUseDefault is false, the template number
        /// comes from Settings.CustomInvoiceNumber. When it is true, the choice between template 1
        /// and template 2 depends on whether the default printer is 8cm. The method changes
        /// MultiFolderDataset in place by merging rows. Errors outside the inner try blocks end the
        /// whole print in the outer catch, which logs them and shows a message.
        /// </summary>
        private void PrintAccountingCustomFacture(bool isUseDefault)
        {
            try
            {
                // A fresh ReportDocument is created on every call, so parameters and suppressed
                // sections from the previous invoice do not carry over. The old instance is
                // closed and disposed first.
                if (ReportCustomInvoice == null)
                {
                    ReportCustomInvoice = new ReportDocument();
                }
                else
                {
                    ReportCustomInvoice.Close();
                    ReportCustomInvoice.Dispose();
                    ReportCustomInvoice = new ReportDocument();
                }


                // Templates sit in the folder of the POS config file. For example, a config at
                // C:\POS\cfg.xml with CustomInvoiceNumber 3 gives C:\POS\CustomInvoice3.rpt.
                string s = Path.GetDirectoryName(Settings.ZennenexPOSConfigFilePath);
                string reportPath = "";
                if (!isUseDefault)
                {
                    // A zero number is written back to Settings as 1, so later calls also see 1.
                    if (Settings.CustomInvoiceNumber == 0)
                        Settings.CustomInvoiceNumber = 1;
                    reportPath = s + "\\CustomInvoice" + Settings.CustomInvoiceNumber + ".rpt";
                }
                else
                {
                    if (Settings.DefaultPrinterIs8cm)
                        reportPath = s + "\\CustomInvoice1.rpt";
                    else
                        reportPath = s + "\\CustomInvoice2.rpt";
                }
                // This sum is taken before the merge below, so each row contributes its own
                // quantity and description price. Rows with either value null are skipped. For
                // example, 2 × 5000 + 1 × 3000 gives 13000. If reading a row throws, the sum so
                // far is kept.
                double dblFactureDescriptionPrice = 0;
                try
                {
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow item in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (!item.IsFACTURE_CONTAINER_DESCRIPTION_PRICE_INNull()
                            && !item.IsFACTURE_CONTAINER_WARE_QUANTITY_VCNull())
                        {
                            dblFactureDescriptionPrice += item.FACTURE_CONTAINER_WARE_QUANTITY_VC *
                                                          item.FACTURE_CONTAINER_DESCRIPTION_PRICE_IN;
                        }
                    }

                }
                catch
                {

                }
                #region کاهش تعداد رکوردهای نمایشی برای جلوگیری از طولانی شدن فاکتور
                // Zero means no delivered-by person; it stays 0 unless the first FACTURE row names
                // one.
                int nRemoveOtherGarcon = 0;

                // Collects IDs of rows that were folded into another row, for removal after the
                // loop.
                List<int> lstFactureContainerIDs = new List<int>();
                // Merging only runs for mixed invoices with more than one FACTURE row.
                if (MultiFolderDataset.FACTURE.Count > 1)
                {
                    // Holds the WARE_IDs already handled. Only the first row seen for a ware acts
                    // as the anchor that absorbs its matches.
                    List<int> lstUniqueWareIDs = new List<int>();
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow item in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (!lstUniqueWareIDs.Contains(item.WARE_ID))
                        {
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] find = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + item.WARE_ID + " and FACTURE_CONTAINER_ID <> " + item.FACTURE_CONTAINER_ID);
                            for (int i = 0; i < find.Length; i++)
                            {
                                MultiFolderDataSet.FACTURE_CONTAINERRow item2 = find[i];
                                // Rows merge only when descriptions and unit price both match. For
                                // example, anchor id 10 with qty 2 and row 11 with qty 1 give id
                                // 10 qty 3, and 11 is queued for removal.
                                if (item.ALL_DESCRIPTIONS_VC == item2.ALL_DESCRIPTIONS_VC && item2.FACTURE_CONTAINER_WARE_PRICE_IN == item.FACTURE_CONTAINER_WARE_PRICE_IN)
                                {
                                    item.FACTURE_CONTAINER_WARE_QUANTITY_VC += item2.FACTURE_CONTAINER_WARE_QUANTITY_VC;
                                    lstFactureContainerIDs.Add(item2.FACTURE_CONTAINER_ID);
                                }
                            }
                        }
                        // Added even if already present; the Contains check above still works with
                        // repeats.
                        lstUniqueWareIDs.Add(item.WARE_ID);
                    }
                }
                // Removal happens after the enumeration above, because deleting rows from the
                // table while the foreach walks it would modify the collection being iterated.
                foreach (int item in lstFactureContainerIDs)
                {
                    MultiFolderDataSet.FACTURE_CONTAINERRow[] find = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("FACTURE_CONTAINER_ID = {0}", item));
                    MultiFolderDataset.FACTURE_CONTAINER.RemoveFACTURE_CONTAINERRow(find.First());
                }
                #endregion


                // The template is loaded after the merge, so the report's data source sees the
                // merged rows.
                ReportCustomInvoice.Load(reportPath);
                ReportCustomInvoice.SetDataSource(MultiFolderDataset);
                try
                {
                    // The parameter is looked up after Load and SetDataSource. Any failure here
                    // lands in the empty catch.
                    ParameterField paramField = ReportCustomInvoice.ParameterFields["FactureDescriptionPrice"];
                    ParameterDiscreteValue value = new ParameterDiscreteValue();
                    value.Value = dblFactureDescriptionPrice;
                    paramField.CurrentValues.Add(value);
                }
                catch
                {
                }




                try
                {
                    // The projection does not change the count, so this is the number of FACTURE
                    // rows.
                    int totalFactureRow = MultiFolderDataset.FACTURE.Select(p => p.FACTURE_ID.ToString()).Count();

                    // Section index 17 and the object name depend on the template layout. A
                    // template without them throws into the empty catch and leaves the header
                    // unchanged.
                    var topText = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[17].ReportObjects["Text14"];
                    if (totalFactureRow > 1)
                    {
                        // With FACTURE ids 5 and 7 this shows the two ids joined as "5,7".
                        topText.Text = "فاکتورهای  :  " + string.Join(",",
                                                                       MultiFolderDataset.FACTURE.Select(p => p.FACTURE_ID.ToString()));
                    }
                    else
                    {
                        // For a single invoice, the header section is hidden and its text
                        // collapsed to zero height.
                        ReportCustomInvoice.ReportDefinition.Sections[17].SectionFormat.EnableSuppress = true;
                        ReportCustomInvoice.ReportDefinition.Sections[17].ReportObjects["Text14"].Height = 0;
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // A null id or -1 leaves 0, which shows the cashier's full name. Any other id
                    // shows the name returned by Datalayer.GetGarconName.
                    if (!MultiFolderDataset.FACTURE[0].IsFACTURE_OUTPUT_DELIVEREDBY_IDNull())
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_DELIVEREDBY_ID == -1)
                        {
                            nRemoveOtherGarcon = 0;
                        }
                        else
                        {
                            nRemoveOtherGarcon = MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_DELIVEREDBY_ID;
                        }
                    }
                    // GetGarconName is also called when the value is 0; its result is used only in
                    // the non-zero branch.
                    string GarconName = Datalayer.GetGarconName(nRemoveOtherGarcon);


                    TextObject txtCashier = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["cashierText"];

                    if (nRemoveOtherGarcon == 0)
                    {
                        txtCashier.Text = "صندوقدار : " + MultiFolderDataset.FACTURE[0].USERSRow.USERS_FULL_NAME_VC;
                    }
                    else
                    {
                        txtCashier.Text = "گارسن : " + GarconName;
                    }

                }
                catch
                {
                }

                // The four text objects below are outside any inner try. A template lacking one
                // throws to the outer catch and nothing is printed.
                TextObject txtPayOffType = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtPayOffType"];
                txtPayOffType.Text = strPayOffType;

                TextObject txtFactureOutput = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtFactureOutput"];
                txtFactureOutput.Text = strFacOutput;

                TextObject txtFactureEditNumber = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtFactureEditNumber"];
                // The edit label shows FactureEditedTotalCount when a previous-version dataset
                // exists; otherwise it is blank.
                txtFactureEditNumber.Text = MultiFolderDatasetPreviousVersion != null ? "ویرایش (" + MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount + ")" : "";

                TextObject txtServiceName = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtServiceName"];
                txtServiceName.Text = strFacService;


                //منطقه
                try
                {
                    MultiFolderDataSet.REGIONRow[] arrREGIONRow = null;
                    // The region is looked up through the first MEMBER row's REGION_ID. With no
                    // member or no matching region, the exception is swallowed and the text keeps
                    // its template value.
                    arrREGIONRow = (MultiFolderDataSet.REGIONRow[])MultiFolderDataset.REGION.Select(string.Format("REGION_ID = {0}", MultiFolderDataset.MEMBER[0].REGION_ID));
                    TextObject txtRegion = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtRegion"];
                    txtRegion.Text = "منطقه : " + arrREGIONRow[0].REGION_NAME_VC;
                }
                catch
                {
                }

                try
                {
                    TextObject txtMemberMobile = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtMemberMobile"];
                    string strMemberMobile = "";
                    // The invoice's SMS number is preferred. If it is null or empty, the member's
                    // mobile is used, and if that is empty too, the text is left untouched.
                    if (!MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull() &&
                        !string.IsNullOrEmpty(MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER))
                    {
                        strMemberMobile = MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER;
                    }
                    else
                    {
                        strMemberMobile = MultiFolderDataset.MEMBER[0].MEMBER_MOBILE_VC;
                    }
                    if (!string.IsNullOrEmpty(strMemberMobile))
                        txtMemberMobile.Text = "موبایل : " + strMemberMobile;
                }
                catch
                {
                }


                // The formula is set to "1" only when the setting is on; otherwise the template's
                // own formula text stays.
                if (Settings.IsBarcodeScannerActive)
                {
                    ReportCustomInvoice.DataDefinition.FormulaFields["IsBarcodeEnable"].Text = "1";
                }

                if (Settings.ShowSumOnFacture)
                {
                    ReportCustomInvoice.DataDefinition.FormulaFields["CanShowTotalPrice"].Text = "1";
                }

                int nGroupDiscountPrice = 0; String strTitleGroupDiscount = ""; int nRestaurantDiscountPrice = 0; String strTitleRestaurantDiscount = "";
                // Discount usage is fetched for FactureId. A null result skips all discount
                // parameters and titles.
                var discountGroupUsage = DiscountGroupController.GetDiscountGroupUsageInfo(FactureId);
                if (discountGroupUsage != null)
                {
                    // An amount is shown only when it is non-zero and not already applied on the
                    // invoice. Both titles use the discount group's Name.
                    if (discountGroupUsage.RestaurantDiscountPrice != 0 & !discountGroupUsage.IsRestaurantDiscountAppliedOnFacture)
                    {
                        nRestaurantDiscountPrice = discountGroupUsage.RestaurantDiscountPrice;
                        strTitleRestaurantDiscount = string.Format("تخفیف {0}:", discountGroupUsage.DiscountGroups.Name);
                    }
                    if (discountGroupUsage.GroupDiscountPrice != 0 & !discountGroupUsage.IsGroupDiscountAppliedOnFacture)
                    {
                        nGroupDiscountPrice = discountGroupUsage.GroupDiscountPrice;
                        strTitleGroupDiscount = string.Format("تخفیف {0}:", discountGroupUsage.DiscountGroups.Name);
                    }
                    if (nRestaurantDiscountPrice != 0)
                    {
                        // تخفیف باشگاه مشتریانی
                        try
                        {
                            ParameterField paramField = ReportCustomInvoice.ParameterFields["DiscountGroupRestaurantDiscountPrice"];
                            ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
                            paramDiscreteValue.Value = nRestaurantDiscountPrice;
                            paramField.CurrentValues.Add(paramDiscreteValue);
                        }
                        catch { }
                        try
                        {
                            TextObject txtDiscountGroupTitle = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["TextDiscountGroupRestaurantDiscountTitle"];
                            txtDiscountGroupTitle.Text = strTitleRestaurantDiscount;
                        }
                        catch { }
                    }

                    if (nGroupDiscountPrice != 0)
                    {
                        // تخفیف پله ای
                        try
                        {
                            ParameterField paramField = ReportCustomInvoice.ParameterFields["DiscountGroupGroupDiscountPrice"];
                            ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
                            paramDiscreteValue.Value = nGroupDiscountPrice;
                            paramField.CurrentValues.Add(paramDiscreteValue);
                        }
                        catch { }
                        try
                        {
                            TextObject txtDiscountGroupTitle = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["TextDiscountGroupGroupDiscountTitle"];
                            txtDiscountGroupTitle.Text = strTitleGroupDiscount;
                        }
                        catch { }
                    }
                }


                // Ids are joined with ", " and no trailing separator. For example, FactureIds [12,
                // 13] produce "12, 13" after the prefix.
                if (FactureIds.Count > 1)
                {
                    try
                    {
                        string sFacturesTitle = "فاکتور مختلط: ";
                        for (int i = 0; i < FactureIds.Count; i++)
                        {
                            if (i < FactureIds.Count - 1)
                            {
                                sFacturesTitle += string.Format("{0}, ", FactureIds[i]);
                            }
                            else
                            {
                                sFacturesTitle += string.Format("{0}", FactureIds[i]);
                            }
                        }
                        TextObject txtFacturesNumber = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtFacturesNumber"];
                        txtFacturesNumber.Text = sFacturesTitle;
                    }
                    catch { }
                }
                // A single id blanks the text. An empty FactureIds list reaches neither branch and
                // leaves the template text.
                if (FactureIds.Count == 1)
                {
                    // در صورتیکه کاربر بخواهد فاکتور مختلط از هر جنس را
                    // ویرایش نماید اما ، جنس یکتا باشد این شرط فعال می شود
                    try
                    {
                        string sFacturesTitle = "";
                        TextObject txtFacturesNumber = (TextObject)ReportCustomInvoice.ReportDefinition.Sections[1].ReportObjects["txtFacturesNumber"];
                        txtFacturesNumber.Text = sFacturesTitle;
                    }
                    catch { }
                }


                // Refresh runs only after every parameter and text object is set.
                ReportCustomInvoice.Refresh();

                // The schema is read from an embedded resource by this name. The table name is
                // built from the service kind, so kind 2 reads table "Facture2".
                string Datasetpath = "PPCServerWCFService.PrintersSetting.xsd"; string XmlFileName = Settings.ZennenexPOSPrinterSettingFilePath;
                string TableName = "Facture" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN;
                DataRowCollection dtrc = PrinterNames(Datasetpath, XmlFileName, TableName);
                string strHintLink = "";

                // Three outcomes are possible. Table rows present and not direct print: each row
                // prints Count copies on its PrinterName. Table present but empty: the station
                // list is used. Null table or IsDirectPrint: the station list is also used.
                if (dtrc != null && !IsDirectPrint)
                {
                    #region Settings File
                    if (dtrc.Count > 0)
                    {
                        strHintLink = "منوی مدیریت -> تنظیمات چاپگرها";
                        #region "Foreach"

                        foreach (DataRow datarows in dtrc)
                        {
                            // Count is read for each row. A row with Count 0 prints nothing, and a
                            // missing printer shows its error once per copy.
                            for (int i = 1; i <= Convert.ToInt32(datarows["Count"]); i++)
                            {
                                string strPrinterName = datarows["PrinterName"].ToString();
                                // A blank printer name in the settings file falls back to
                                // Settings.DefaultPrinterName.
                                if (string.IsNullOrEmpty(strPrinterName.Trim()))
                                    strPrinterName = Settings.DefaultPrinterName;
                                if (!IsPrinterAvailable(strPrinterName))
                                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
                                        string.Format("پرینتر {0} پیدا نشد.", strPrinterName),
                                        "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine +
                                        strHintLink);
                                else
                                {
                                    ReportCustomInvoice.PrintOptions.PrinterName = strPrinterName;
                                    // Prints one uncollated copy. Start and end page 0 print the
                                    // whole report.
                                    ReportCustomInvoice.PrintToPrinter(1, false, 0, 0);
                                }
                            }
                        }

                        #endregion
                    }
                    #endregion

                    #region Setting Form
                    else
                    {
                        // Splitting "P1;P2" with FacturePrintCount 2 sends four prints, two to
                        // each printer. A blank entry goes to the default printer.
                        string[] printerNames =
                            Settings.FacturePrinterNames.Split(new char[2] { ',', ';' });
                        strHintLink = "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> پرینترهای فاکتور";
                        #region "Foreach"
                        foreach (string printerName in printerNames)
                        {
                            string pn = printerName.Trim();
                            if (string.IsNullOrEmpty(pn.Trim()))
                                pn = Settings.DefaultPrinterName;
                            // Availability is checked inside the copy loop, so a missing printer
                            // shows its error once per copy.
                            for (int i = 0; i < Settings.FacturePrintCount; i++)
                            {
                                if (!IsPrinterAvailable(pn))
                                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
                                        string.Format("پرینتر {0} پیدا نشد.", pn),
                                        "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine +
                                        strHintLink);
                                else
                                {
                                    ReportCustomInvoice.PrintOptions.PrinterName = pn;
                                    ReportCustomInvoice.PrintToPrinter(1, false, 0, 0);
                                }
                            }
                        }

                        #endregion
                    }
                    #endregion
                }
                else
                {
                    strHintLink = "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> پرینترهای فاکتور";
                    // Same station-list printing as the empty-table branch, with the same hint
                    // path.
                    string[] printerNames =
                        Settings.FacturePrinterNames.Split(new char[2] { ',', ';' });
                    #region "Foreach"

                    foreach (string printerName in printerNames)
                    {
                        string pn = printerName.Trim();
                        if (string.IsNullOrEmpty(pn.Trim()))
                            pn = Settings.DefaultPrinterName;
                        for (int i = 0; i < Settings.FacturePrintCount; i++)
                        {
                            if (!IsPrinterAvailable(pn))
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
                                    string.Format("پرینتر {0} پیدا نشد.", pn),
                                    "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine +
                                    strHintLink);
                            else
                            {
                                ReportCustomInvoice.PrintOptions.PrinterName = pn;
                                ReportCustomInvoice.PrintToPrinter(1, false, 0, 0);
                            }
                        }
                    }

                    #endregion

                }
            }
            catch (Exception exp)
            {
                // The exception is written to log4net and to Ralnozo.Logging, and the full
                // exception text is shown in the message box.
                Logger.Error("PrintController-BLL", exp);
                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ فاکتور سفارشی اتفاق افتاده است", "خطایی در هنگام چاپ فاکتور سفارشی اتفاق افتاده است\n" + exp, false, false);
                Ralnozo.Logging.LogError("CustomInvoice.rpt فایل  پیدا نشد \n" + exp);
            }
        }

        /// <summary>
        /// Prints one label per unit of quantity for every item whose ware has WARE_PRINT_LABEL_BL
        /// set. It returns without printing when there are no item rows or no labels. It also
        /// returns when the template file or the label printer name is missing. The report object
        /// is kept between calls and its template is loaded only once.
        /// </summary>
        public void PrintLabel()
        {
            PrintLabelDataSet result = new PrintLabelDataSet();
            if (MultiFolderDataset.FACTURE_CONTAINER.Rows.Count == 0)
                return;
            int dailyFactureId = 0;
            // With daily numbering on, the label number comes from Datalayer using the first
            // invoice id and the first invoice's timestamp. Otherwise it is the first invoice id
            // itself.
            if (Settings.IsResetFactureDaily)
            {
                // در صورتی که تنظیمات شماره روزانه فاکتور روشن باشد
                dailyFactureId = Datalayer.GetDailyFactureId(FactureIds[0], MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            }
            else
            {
                dailyFactureId = FactureIds[0];
            }

            for (int i = 0; i < MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
            {
                if (MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_PRINT_LABEL_BL)
                {
                    // A quantity of 3 adds three identical label rows.
                    for (int j = 0; j < MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_WARE_QUANTITY_VC; j++)
                    {
                        // The character ی is replaced with ي in the ware name, the ware
                        // description and the combined descriptions before they go into the label
                        // row.
                        result.LABELS.AddLABELSRow(dailyFactureId, MultiFolderDataset.FACTURE_CONTAINER[i].WARE_ID,
                            MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC.Replace("ی", "ي"),
                                MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_DESCRIPTION_VC.Replace("ی", "ي"),
                                MultiFolderDataset.FACTURE_CONTAINER[i].ALL_DESCRIPTIONS_VC.Replace("ی", "ي"));
                    }
                }
            }
            if (result.LABELS.Rows.Count == 0) return;
            #region تعریف گزارش لیبل
            if (reportCustomLabel == null)
            {
                reportCustomLabel = new ReportDocument();
            }

            // IsLoaded makes the template load only on the first call. It is read from the
            // assembly's folder, not from the config folder used for invoices.
            if (!reportCustomLabel.IsLoaded)
            {
                string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!File.Exists(s + "\\CustomLabel.rpt"))
                {
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "فایل مربوط به چاپ لیبل وجود ندارد", "برای رفع مشکل با شرکت نمونه تماس بگیرید");
                    return;
                }
                reportCustomLabel.Load(s + "\\CustomLabel.rpt");
            }
            #endregion
            // The data source is replaced on every call with the freshly built label dataset.
            reportCustomLabel.SetDataSource(result);

            // The printer name is checked only for emptiness; there is no availability check for
            // the label printer.
            if (string.IsNullOrEmpty(Settings.LabelPrinterName))
            {
                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "پرینتر لیبل مشخص نشده است",
                    "نام پرینتر لیبل را در مسیر زیر مشخص کنید:" + Environment.NewLine +
                    "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 2");
                return;
            }
            reportCustomLabel.PrintOptions.PrinterName = Settings.LabelPrinterName;

            // The end page is set to the number of label rows.
            reportCustomLabel.PrintToPrinter(1, false, 0, result.LABELS.Rows.Count);
        }

        /// <summary>
        /// Reads the printer-settings XML against the embedded schema and returns the rows of
        /// TableName. It returns null when the schema or XML cannot be read, or when the table is
        /// absent, because Tables[name] is null and .Rows then throws. The invoice path treats null
        /// as "use the station printer list".
        /// </summary>
        private DataRowCollection PrinterNames(string XmlSchemaFileName, string XmlFileName, string TableName)
        {
            var XmlSchema = Assembly.GetExecutingAssembly().GetManifestResourceStream(XmlSchemaFileName);
            DataSet dts = new DataSet();
            try
            {
                dts.ReadXmlSchema(XmlSchema);
                dts.ReadXml(XmlFileName);
            }
            catch
            {
                return null;
            }

            try
            {
                return dts.Tables[TableName].Rows;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Callers have already replaced blank names with DefaultPrinterName, so the blank branch
        /// runs only if that default is blank too. It then checks the system default printer's
        /// name. IsValid tells whether the name matches an installed printer.
        /// </summary>
        private bool IsPrinterAvailable(string printerName)
        {
            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
            if (printerName.Trim() == "")
            {
                ps.PrinterName = new System.Drawing.Printing.PrintDocument().PrinterSettings.PrinterName;
            }
            else
                ps.PrinterName = printerName;
            return ps.IsValid;
        }
        #endregion
        #endregion

        /// <summary>
        /// Closes and disposes the invoice report. A failure is logged with Task.CurrentId, which
        /// is null outside a task, and thrown again.
        /// </summary>
        public void Dispose()
        {
            if (ReportCustomInvoice != null)
            {
                try
                {
                    ReportCustomInvoice?.Close();
                    ReportCustomInvoice?.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Error("**ReportCustomInvoice Dispose() Thread: " + Task.CurrentId, ex);
                    throw ex;
                }
            }
        }
    }
    /// <summary>
    /// Prints the cashier pay-off summary through the PrintPayOffInfoCashier report, using the same
    /// station printer list as invoices.
    /// </summary>
    public class PrintCustomUCController
    {
        public void PrintPayOffInfoCashier(string cash, string bank, string company, string payment, string receipt, int bankLine, int companyLine, string userName, DateTime fromDate, DateTime toDate)
        {
            // An empty cash, payment or receipt text gets 1 line; a non-empty one gets 3. Bank and
            // company line counts come from the caller.
            int cashLine = string.IsNullOrEmpty(cash) ? 1 : 3;
            int paymentLine = string.IsNullOrEmpty(payment) ? 1 : 3;
            int receiptLine = string.IsNullOrEmpty(receipt) ? 1 : 3;

            PrintPayOffInfoCashier printPayOffInfo = new PrintPayOffInfoCashier();
            printPayOffInfo.AddCash(cash, cashLine);
            printPayOffInfo.AddBank(bank, bankLine);
            printPayOffInfo.AddComapny(company, companyLine);
            printPayOffInfo.AddPayment(payment, paymentLine);
            printPayOffInfo.AddReceive(receipt, receiptLine);
            printPayOffInfo.AddAdditionalInfo(userName, fromDate, toDate);
            printPayOffInfo.Refresh();

            string[] printerNames =Settings.FacturePrinterNames.Split(new char[2] { ',', ';' });
            foreach (string printerName in printerNames)
            {
                string pn = printerName.Trim();
                    if (string.IsNullOrEmpty(pn.Trim()))
                    pn = Settings.DefaultPrinterName;
                // Unlike the invoice path, availability is checked once per printer, before its
                // FacturePrintCount copies are printed.
                if (!IsPrinterAvailable(pn))
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", pn),
                        "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور ");
                else
                {
                    for (int i = 0; i < Settings.FacturePrintCount; i++)
                    {
                        printPayOffInfo.PrintToPrinter(pn);
                    }
                }
                
            }
        }
        /// <summary>
        /// Same rule as PrintController.IsPrinterAvailable: a blank name checks the system default
        /// printer.
        /// </summary>
        private bool IsPrinterAvailable(string printerName)
        {
            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
            if (printerName.Trim() == "")
            {
                ps.PrinterName = new System.Drawing.Printing.PrintDocument().PrinterSettings.PrinterName;
            }
            else
                ps.PrinterName = printerName;
            return ps.IsValid;
        }
        public bool IsDirectPrint { get; set; }

        /// <summary>
        /// Same contract as PrintController.PrinterNames: it returns null on any read failure or
        /// when the table is missing.
        /// </summary>
        private DataRowCollection PrinterNames(string XmlSchemaFileName, string XmlFileName, string TableName)
        {
            var XmlSchema = Assembly.GetExecutingAssembly().GetManifestResourceStream(XmlSchemaFileName);
            DataSet dts = new DataSet();
            try
            {
                dts.ReadXmlSchema(XmlSchema);
                dts.ReadXml(XmlFileName);
            }
            catch
            {
                return null;
            }

            try
            {
                return dts.Tables[TableName].Rows;
            }
            catch
            {
                return null;
            }

        }

    }
}
