/*
 * Prints kitchen order slips for the current facture in `MultiFolderDataset` through one shared
 * Crystal Reports document, `ReportCustomOrder`. That document is created and loaded from
 * CustomOrder.rpt on first use and rebound to the dataset on each print.
 * `PrintStandardMixedCustomOrder` walks a settings string of printer entries, each limited to a
 * set of production places and filtered by service kind. `PrintAccountingCustomOrder` prints
 * either one place or the whole facture, taking printer names from a printer-settings file or from
 * `GetPrinterNamesOfGiveFoodPlace`. Both build a record selection formula, set formula fields and
 * show or hide edit-related report objects by colour, then print one copy per target printer. The
 * report object stays loaded across calls, and edited prints write a "** " prefix into ware names
 * in the dataset, so both persist into later prints.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using Zennenex.Utility.RalnozoMessageBox;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Linq;
using Ralnozo;
using Zennenex.POS.PrintController.BaseClasses;
using System.IO;
using log4net;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// Handles each ';'-separated entry of `Settings.MixedOrderPrint` in turn, with a try per
        /// entry. A failing entry is reported and the loop goes on to the next entry. An entry
        /// prints only when its service-kind filter and output-kind filter both pass and at least
        /// one non-deleted line belongs to its places. When `isEdited` is true, the edit markers
        /// are shown and every line is kept. Otherwise they are hidden and zero-quantity lines are
        /// filtered out.
        /// </summary>
        void PrintStandardMixedCustomOrder(bool isEdited)
        {
            // An entry has the form printer:places-filter-outputKind. For example, "K1: 2,5-3-4"
            // prints places 2 and 5 on printer K1, with filter code 3 and output kind 4.
            foreach (var onePrintSetting in Settings.MixedOrderPrint.Split(';'))
            {
                try
                {
                    var settingParts = onePrintSetting.Split(':');
                    // This is break, not continue, so an entry without exactly one ':' ends
                    // processing of this entry and of every entry after it. This includes the
                    // empty item left by a trailing ';'.
                    if (settingParts.Length != 2)
                        break;
                    var printerName = settingParts[0].Trim();
                    // Indexes 0 to 2 are read without a length check. An entry with fewer than two
                    // '-' makes the indexing throw, and the catch at the end of the loop shows an
                    // error box for that entry.
                    var printFilterAndConditions = settingParts[1].Trim().Split('-');
                    var foodPlaceIdsStr = printFilterAndConditions[0];
                    var filterFactureType = printFilterAndConditions[1];
                    var factureOutKindsStr = printFilterAndConditions[2];

                    var foodPlaceIdsStrArr = foodPlaceIdsStr.Split(',');
                    if (foodPlaceIdsStrArr.Length == 0)
                        break;
                    int[] foodPlaceIds = new int[foodPlaceIdsStrArr.Length];
                    // Each id is parsed on its own. An id that fails to parse leaves its slot at
                    // the default 0 instead of dropping the entry, so " 2,x" yields places {2, 0}.
                    for (int i = 0; i < foodPlaceIdsStrArr.Length; i++)
                    {
                        try
                        {
                            foodPlaceIds[i] = int.Parse(foodPlaceIdsStrArr[i].Trim());
                        }
                        catch
                        {
                        }
                    }
                    if (foodPlaceIds.Count() == 0)
                        break;

                    // The service-kind flag starts false and must be set by a matching filter
                    // code. The output flag starts true and can only be cleared by the check
                    // below.
                    bool isPrintAccording_To_FACTURE_SERVICE_KIND_IN = false;
                    bool isPrintAccording_To_FACTURE_OUTPUT = true;

                    // Filter codes compare against the facture's service kind as text. "6" and "7"
                    // match any kind, "5" matches 1 or 2, "4" matches 0 or 2, "3" matches 0 or 1,
                    // and "0" matches only 0. Any other code, or a code that does not match,
                    // leaves the flag false, and the entry is skipped before the selection formula
                    // is built.
                    if (filterFactureType == "6" || filterFactureType == "7")//To filter orders or bills
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;
                    else if (filterFactureType == "5" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1" || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2"))
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;
                    else if (filterFactureType == "4" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2"))
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;
                    else if (filterFactureType == "3" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1"))
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;
                    else if (filterFactureType == "2" && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2") //Only Bill
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;
                    else if (filterFactureType == "1" && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1") //Only Order
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;
                    else if (filterFactureType == "0" && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0")
                        isPrintAccording_To_FACTURE_SERVICE_KIND_IN = true;


                    // The output-kind filter applies only to codes 0, 3, 4 and 6, and only when
                    // the third part is not empty. For example, with "4" as the third part and a
                    // kind-0 facture whose output row has kind 7, the entry is skipped.
                    if (filterFactureType == "0" || filterFactureType == "3" || filterFactureType == "4" || filterFactureType == "6")
                    {
                        if (!string.IsNullOrEmpty(factureOutKindsStr))
                        {
                            try
                            {
                                // Because `&&` short-circuits, the third part is converted only
                                // for facture kind 0. For other kinds a non-numeric third part
                                // never throws and the output flag stays true.
                                if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0"
                                    && MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID != Convert.ToInt32(factureOutKindsStr))
                                    isPrintAccording_To_FACTURE_OUTPUT = false;//Ignore Kind Output according to settings
                            }
                            catch
                            {
                                // Reached when the third part does not convert to an int or the
                                // output row cannot be read. Either way, the entry is not printed.
                                isPrintAccording_To_FACTURE_OUTPUT = false;//Ignore Kind Output according to settings
                            }
                        }
                    }
                    // With JustPrintChangesOnOrder on an edited order, the entry is skipped
                    // when every item of these places has a nonzero quantity and is not marked
                    // changed. If no item belongs to these places the list stays empty and
                    // printing goes ahead.
                    List<bool> AreAllFoodsAlreadyPrinted = new List<bool>();
                    if (Settings.JustPrintChangesOnOrder)
                    {
                        // Looks at every line of the facture through the relation, including lines
                        // of other places. Only lines whose ware belongs to this entry's places
                        // are recorded.
                        DataRow[] facturecontainerrows = MultiFolderDataset.FACTURE[0].GetChildRows("FACTUREFACTURE_CONTAINER");
                        for (int i = 0; i < facturecontainerrows.Length; i++)
                        {
                            var tempfactcontainer = (MultiFolderDataSet.FACTURE_CONTAINERRow)facturecontainerrows[i];
                            // The filter value is quoted, and `warerows[0]` is read without a
                            // check. A line whose ware is missing from `WARE` throws, which the
                            // per-entry catch reports.
                            var warerows = (MultiFolderDataSet.WARERow[])MultiFolderDataset.WARE.Select("WARE_ID = '" + tempfactcontainer.WARE_ID.ToString() + "'");
                            if (isEdited)
                                if (foodPlaceIds.Contains(warerows[0].GIVE_FOOD_PLACE_ID))
                                {
                                    if (tempfactcontainer.FACTURE_CONTAINER_WARE_QUANTITY_VC != 0
                                        && !tempfactcontainer.FACTURE_CONTAINER_IS_CHANGED_BL)//مواردی که شمارش نشده اند و در پرینت قبل چاپ شده اند
                                        AreAllFoodsAlreadyPrinted.Add(true);
                                    else
                                        AreAllFoodsAlreadyPrinted.Add(false);
                                }
                        }
                    }
                    // An empty list (not edited, the setting off, or no lines for these places)
                    // falls through to printing. Only a non-empty list of all true values skips
                    // the entry.
                    if (AreAllFoodsAlreadyPrinted.Count() > 0)
                        if (AreAllFoodsAlreadyPrinted.All(b => b))
                            continue;

                    // The report document is kept in a field, so the .rpt file next to the config
                    // file is loaded once and reused by later entries and calls. `SetDataSource`
                    // runs every time so the report reads the current dataset.
                    if (ReportCustomOrder == null)
                        ReportCustomOrder = new ReportDocument();
                    if (!ReportCustomOrder.IsLoaded)
                    {
                        string path;
                        path = Path.GetDirectoryName(Settings.ZennenexPOSConfigFilePath);
                        ReportCustomOrder.Load(path + "\\CustomOrder.rpt");
                    }
                    ReportCustomOrder.SetDataSource(MultiFolderDataset);

                    var GiveFoodPlacesInThisFacture = new bool[foodPlaceIds.Length];
                    bool isPacketFacture = true;
                    foreach (var facturecontainer in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        // Lines deleted by the quantity-only pass in PrintOrder are skipped, here
                        // and in the two loops below.
                        if (facturecontainer.RowState == DataRowState.Deleted)
                            continue;
                        for (int i = 0; i < foodPlaceIds.Length; i++)
                        {
                            if (foodPlaceIds[i] == facturecontainer.WARERow.GIVE_FOOD_PLACE_ID)
                                GiveFoodPlacesInThisFacture[i] = true;
                            else
                                isPacketFacture = false;
                        }
                    }

                    // The filter must pass both checks. For example, filter "1" on a kind-2
                    // facture leaves the service-kind flag false and goes to continue, with
                    // nothing printed for this entry.
                    if (isPrintAccording_To_FACTURE_SERVICE_KIND_IN && isPrintAccording_To_FACTURE_OUTPUT)
                    {
                        string selectionText = "";
                        selectionText = " {FACTURE.FACTURE_ID} = ";

                        // For facture 123 with places {2, 5}, the formula becomes "
                        // {FACTURE.FACTURE_ID} = 123 AND ( {WARE.GIVE_FOOD_PLACE_ID} = 2 OR
                        // {WARE.GIVE_FOOD_PLACE_ID} = 5 ) ".
                        selectionText += MultiFolderDataset.FACTURE[0].FACTURE_ID + " AND (";

                        for (int i = 0; i < foodPlaceIds.Length; i++)
                        {
                            selectionText += " {WARE.GIVE_FOOD_PLACE_ID} = " + foodPlaceIds[i];
                            if (i < (foodPlaceIds.Length - 1))
                                selectionText += " OR ";
                        }
                        selectionText += " ) ";
                        // An edited print keeps every line and writes "** " in front of the ware
                        // name of every non-deleted line, not only this entry's places. The
                        // `StartsWith` test stops a second entry or call from stacking prefixes. A
                        // new print instead drops zero-quantity lines.
                        if (isEdited)
                        {
                            for (int i = 0; i < MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
                            {
                                if (MultiFolderDataset.FACTURE_CONTAINER[i].RowState != DataRowState.Deleted && !MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC.StartsWith("**"))
                                {
                                    MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC = "** " + MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC;
                                }
                            }
                        }
                        else
                            selectionText += " AND {FACTURE_CONTAINER.FACTURE_CONTAINER_WARE_QUANTITY_VC} <> 0 ";

                        // The formula is set on the shared document and replaces whatever an
                        // earlier entry or call set.
                        ReportCustomOrder.RecordSelectionFormula = selectionText;
                    }
                    else
                        continue;

                    // Records true for each ware row outside this entry's places. If every row is
                    // outside, or there are no non-deleted lines, `All` returns true and the entry
                    // is skipped. This avoids printing an empty slip.
                    var isGiveFoodPlacesContain = new List<bool>();
                    for (int i = 0; i < MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
                    {
                        if (MultiFolderDataset.FACTURE_CONTAINER[i].RowState == DataRowState.Deleted)
                            continue;
                        var facturedrows = MultiFolderDataset.WARE.Select("WARE_ID = " + MultiFolderDataset.FACTURE_CONTAINER[i].WARE_ID);
                        for (int j = 0; j < facturedrows.Length; j++)
                        {
                            var warerow = (MultiFolderDataSet.WARERow)facturedrows[j];
                            if (foodPlaceIds.Contains(warerow.GIVE_FOOD_PLACE_ID))
                                isGiveFoodPlacesContain.Add(false);
                            else
                                isGiveFoodPlacesContain.Add(true);
                        }
                    }
                    if (isGiveFoodPlacesContain.All(i => i))
                        continue;

                    // The edit-related objects are shown by drawing them in black and hidden by
                    // drawing them in white. A missing object is logged and rethrown, which sends
                    // this entry to the per-entry catch so it is not printed.
                    if (isEdited)
                    {
                        try
                        {
                            ((FieldObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["PreviousQuantity1"]).Color = Color.Black;
                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("Error in Custom Order: Field PreviousQuantity1 not found.");
                            throw ex;
                        }
                        try
                        {
                            ((TextObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["TextPreviousQuantityTitle"]).Color = Color.Black;
                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("Error in Custom Order: Field TextPreviousQuantityTitle not found.");
                            throw ex;
                        }
                        try
                        {
                            ((TextObject)ReportCustomOrder.ReportDefinition.Sections[2].ReportObjects["TextFactureChanged"]).Color = Color.Black;
                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("Error in Custom Order: Field TextFactureChanged not found.");
                            throw ex;
                        }
                    }
                    else
                    {
                        try
                        {
                            ((FieldObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["PreviousQuantity1"]).Color = Color.White;
                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("Error in Custom Order: Field PreviousQuantity1 not found.");
                            throw ex;
                        }
                        try
                        {
                            ((TextObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["TextPreviousQuantityTitle"]).Color = Color.White;
                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("Error in Custom Order: Field TextPreviousQuantityTitle not found.");
                            throw ex;
                        }
                        try
                        {
                            ((TextObject)ReportCustomOrder.ReportDefinition.Sections[2].ReportObjects["TextFactureChanged"]).Color = Color.White;
                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("Error in Custom Order: Field TextFactureChanged not found.");
                            throw ex;
                        }
                    }

                    // A missing label object is ignored here. The output text and `IsCancel` set
                    // below are not wrapped, so a failure there goes to the per-entry catch.
                    try
                    {
                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtMixedFacture"]).Text = "فیش ترکیبی";
                    }
                    catch
                    {
                    }

                    ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtFactureOutput"]).Text = strFacOutput;

                    // Passes the facture's accounting-kind flag to the report as the text "1" or
                    // "0" in the `IsCancel` formula field.
                    if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                        ReportCustomOrder.DataDefinition.FormulaFields["IsCancel"].Text = "1";
                    else
                        ReportCustomOrder.DataDefinition.FormulaFields["IsCancel"].Text = "0";

                    // A blank printer name in the entry means the system default printer, read
                    // from the settings of a new `PrintDocument`.
                    if (printerName.Trim() == "")
                    {
                        PrintDocument pd = new PrintDocument();
                        printerName = pd.PrinterSettings.PrinterName;
                    }
                    // An unavailable printer is reported with the menu path where place printers
                    // are defined, and the loop moves to the next entry without printing.
                    if (!IsPrinterAvailable(printerName))
                    {
                        string obj = "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید";

                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName),
                            "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine
                            + obj, false, false);
                        continue;
                    }
                    ReportCustomOrder.PrintOptions.PrinterName = printerName;
                    // Prints one copy, uncollated, with start and end page 0, which means all
                    // pages.
                    ReportCustomOrder.PrintToPrinter(1, false, 0, 0);
                }
                catch (System.Exception ex)
                {
                    // Any exception in the entry is shown to the user and logged, and the foreach
                    // then goes on with the next entry.
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ مختلط آشپزخانه اتفاق افتاده است", "خطایی در هنگام چاپ سفارش سفارشی اتفاق افتاده است\n" + ex.ToString(), false, false);
                    Ralnozo.Logging.LogError("CustomOrder.rpt فایل  پیدا نشد \n" + ex.ToString());
                }
            }

        }

        /// <summary>
        /// Prints one slip layout to a list of printers. When `isSeparated` is true, it covers only
        /// `GiveFoodPlaceId`'s lines. Otherwise it covers the whole facture.
        /// `currentFactureGiveFoodPlaces` maps place ids to display names and is used only to label
        /// a separated slip with the other places of the same facture. Errors after the early-exit
        /// check are caught, shown and logged.
        /// </summary>
        void PrintAccountingCustomOrder(bool isSeparated, int GiveFoodPlaceId, bool isEdited, Dictionary<int, string> currentFactureGiveFoodPlaces)
        {

            // The same already-printed test as in the mixed print, but for one place. It runs
            // outside the try, so a ware lookup failure here reaches the caller.
            List<bool> AreAllFoodsAlreadyPrinted = new List<bool>();
            if (Settings.JustPrintChangesOnOrder)
            {
                foreach (var facturecontainer in MultiFolderDataset.FACTURE[0].GetChildRows("FACTUREFACTURE_CONTAINER"))
                {
                    var tempfactcontainer = (MultiFolderDataSet.FACTURE_CONTAINERRow)facturecontainer;
                    var warerows = (MultiFolderDataSet.WARERow[])MultiFolderDataset.WARE.Select("WARE_ID = '" + tempfactcontainer.WARE_ID.ToString() + "'");
                    if (isEdited)
                        if (warerows[0].GIVE_FOOD_PLACE_ID == GiveFoodPlaceId)
                        {
                            if (tempfactcontainer.FACTURE_CONTAINER_WARE_QUANTITY_VC != 0
                                && !tempfactcontainer.FACTURE_CONTAINER_IS_CHANGED_BL)//مواردی که شمارش نشده اند و در پرینت قبل چاپ شده اند
                                AreAllFoodsAlreadyPrinted.Add(true);
                            else
                                AreAllFoodsAlreadyPrinted.Add(false);
                        }
                }
            }
            // Returns before anything is loaded or printed when the place's lines in an edited
            // order all have a nonzero quantity and none is marked changed.
            if (AreAllFoodsAlreadyPrinted.Count() > 0)
                if (AreAllFoodsAlreadyPrinted.All(b => b))
                    return;

            try
            {
                // Uses the same shared report field as the mixed print, so whichever method runs
                // first loads the file.
                if (ReportCustomOrder == null)
                    ReportCustomOrder = new ReportDocument();

                if (!ReportCustomOrder.IsLoaded)
                {
                    string path;
                    path = Path.GetDirectoryName(Settings.ZennenexPOSConfigFilePath);
                    ReportCustomOrder.Load(path + "\\CustomOrder.rpt");
                }

                ReportCustomOrder.SetDataSource(MultiFolderDataset);
                string selectionText = "";
                var PrinterNames = new List<string>();
                // A separated print filters on the one place. The printer list comes from the
                // printer-settings file entry for "Order" plus the service kind. If that lookup
                // returns null, it falls back to the place's own printers.
                if (isSeparated)
                {
                    selectionText = " {FACTURE.FACTURE_ID} = " + MultiFolderDataset.FACTURE[0].FACTURE_ID + " AND {WARE.GIVE_FOOD_PLACE_ID} = " + GiveFoodPlaceId;

                    var results = this.PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                    if (results != null)
                    {
                        // Each settings row adds its printer names once per unit of its Count
                        // column. A row with PrinterName "P1,P2" and Count 2 gives P1, P2, P1, P2,
                        // so each printer gets two copies. A non-null but empty result adds no
                        // printers, and nothing is printed.
                        if (results.Count > 0)
                        {
                            foreach (DataRow dr in results)
                            {
                                for (int i = 1; i <= Convert.ToInt32(dr["Count"]); i++)
                                {
                                    PrinterNames.AddRange(dr["PrinterName"].ToString().Split(new char[] { ',', ';' }));
                                }
                            }
                        }
                    }
                    else
                        PrinterNames.AddRange(GetPrinterNamesOfGiveFoodPlace(GiveFoodPlaceId).Split(new char[] { ',', ';' }));
                }
                else
                {
                    // A whole-facture print sends to the configured all-orders printers and also
                    // to every printer from the settings file. A name listed in both is printed on
                    // twice.
                    selectionText = " {FACTURE.FACTURE_ID} = " + MultiFolderDataset.FACTURE[0].FACTURE_ID;

                    if (!string.IsNullOrEmpty(Settings.AllOrderPrinterName))
                        PrinterNames.AddRange(Settings.AllOrderPrinterName.Split(new char[] { ',', ';' }));

                    var results = this.PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                    if (results != null && results.Count > 0)
                    {
                        foreach (DataRow dr in results)
                        {
                            for (int i = 1; i <= Convert.ToInt32(dr["Count"]); i++)
                            {
                                PrinterNames.AddRange(dr["PrinterName"].ToString().Split(new char[] { ',', ';' }));
                            }
                        }
                    }
                }
                // An edited order with `JustPrintChangesOnOrder` prints only lines flagged
                // changed. Otherwise, an edited order prints all lines with "** "-prefixed names
                // in the shared dataset. A new order drops zero-quantity lines. The second else
                // belongs to the outer `isEdited` test.
                if (isEdited)
                    if (Settings.JustPrintChangesOnOrder)
                        selectionText += " AND {FACTURE_CONTAINER.FACTURE_CONTAINER_IS_CHANGED_BL} = TRUE ";
                    else
                        for (int i = 0; i < MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
                        {
                            // Lines deleted by the quantity-only pass in PrintOrder are skipped.
                            if (MultiFolderDataset.FACTURE_CONTAINER[i].RowState != DataRowState.Deleted && !MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC.StartsWith("**"))
                            {
                                MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC = "** " + MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC;
                            }
                        }
                else
                    selectionText += " AND {FACTURE_CONTAINER.FACTURE_CONTAINER_WARE_QUANTITY_VC} <> 0 ";


                ReportCustomOrder.RecordSelectionFormula = selectionText;

                // Formula fields take text values. "1" turns the guest count on in the report and
                // "0" turns it off.
                if (Settings.ShowGuestCount)
                    ReportCustomOrder.DataDefinition.FormulaFields["ShowGuestCount"].Text = "1";
                else
                    ReportCustomOrder.DataDefinition.FormulaFields["ShowGuestCount"].Text = "0";

                // With `ShowProductDifference`, the previous-quantity column is switched to
                // difference mode and its section-1 title is relabelled. With
                // `JustPrintChangesOnOrderOnlyQuantity` and no difference setting, neither the
                // formula nor the title is touched, so they keep the values left on the shared
                // document by an earlier call.
                if (Settings.ShowProductDifference)
                {
                    ReportCustomOrder.DataDefinition.FormulaFields["showDifference"].Text = "1";
                    ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["TextPreviousQuantityTitle"]).Text = "اختلاف";
                }
                else if (!Settings.JustPrintChangesOnOrderOnlyQuantity)
                {
                    ReportCustomOrder.DataDefinition.FormulaFields["showDifference"].Text = "0";
                    ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["TextPreviousQuantityTitle"]).Text = "تعداد قبلی";
                }
                // Quantity-only edits show the changed-facture label and hide the
                // previous-quantity field and title. Other edits show all three. New orders hide
                // the previous-quantity pair. A missing object is logged and rethrown to the outer
                // catch, so nothing prints.
                if (Settings.JustPrintChangesOnOrderOnlyQuantity & isEdited)
                {
                    try
                    {
                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[2].ReportObjects["TextFactureChanged"]).Color = Color.Black;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field TextFactureChanged not found.");
                        throw ex;
                    }
                    try
                    {
                        ((FieldObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["PreviousQuantity1"]).Color = Color.White;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field PreviousQuantity1 not found.");
                        throw ex;
                    }
                    try
                    {

                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["TextPreviousQuantityTitle"]).Color = Color.White;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field TextPreviousQuantityTitle not found.");
                        throw ex;
                    }

                }
                else if (isEdited)
                {

                    try
                    {
                        ((FieldObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["PreviousQuantity1"]).Color = Color.Black;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field PreviousQuantity1 not found.");
                        throw ex;
                    }
                    try
                    {

                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["TextPreviousQuantityTitle"]).Color = Color.Black;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field TextPreviousQuantityTitle not found.");
                        throw ex;
                    }
                    try
                    {
                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[2].ReportObjects["TextFactureChanged"]).Color = Color.Black;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field TextFactureChanged not found.");
                        throw ex;
                    }
                }
                else
                {
                    try
                    {
                        ((FieldObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["PreviousQuantity1"]).Color = Color.White;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field PreviousQuantity1 not found.");
                        throw ex;
                    }
                    try
                    {

                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[3].ReportObjects["TextPreviousQuantityTitle"]).Color = Color.White;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field TextPreviousQuantityTitle not found.");
                        throw ex;
                    }
                    try
                    {
                        // On a new print, the changed-facture label is shown only for the first
                        // order print when a previous version exists and its service kind differs
                        // from the current one. In every other case it is hidden.
                        if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1
                            && MultiFolderDatasetPreviousVersion != null
                            && MultiFolderDatasetPreviousVersion.FACTURE[0] != null
                            && MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_SERVICE_KIND_IN != MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
                            ((TextObject)ReportCustomOrder.ReportDefinition.Sections[2].ReportObjects["TextFactureChanged"]).Color = Color.Black;
                        else
                            ((TextObject)ReportCustomOrder.ReportDefinition.Sections[2].ReportObjects["TextFactureChanged"]).Color = Color.White;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field TextFactureChanged not found.");
                        throw ex;
                    }
                }
                // For a separated print of a facture with several places, the label lists the
                // other places. With places {1: A, 2: B, 3: C} and current place 2, the text "… (
                // A - C - " loses its last two characters and gets ")", giving "… ( A - C )".
                if (isSeparated & (currentFactureGiveFoodPlaces.Count > 1))
                {
                    string resultMixedFacture = "فیش مختلط ( ";
                    for (int i = 0; i < currentFactureGiveFoodPlaces.Count; i++)
                    {
                        if (currentFactureGiveFoodPlaces.ElementAt(i).Key != GiveFoodPlaceId)
                        {
                            resultMixedFacture = resultMixedFacture + currentFactureGiveFoodPlaces.ElementAt(i).Value + " - ";
                        }
                    }
                    resultMixedFacture = resultMixedFacture.Substring(0, resultMixedFacture.Length - 2);
                    resultMixedFacture += ")";

                    try
                    {
                        ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtMixedFacture"]).Text = resultMixedFacture;
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("Error in Custom Order: Field txtMixedFacture not found.");
                        throw ex;
                    }
                }
                else
                    if (!isSeparated) ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtMixedFacture"]).Text = "چاپ یکپارچه";
                    else ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtMixedFacture"]).Text = "";

                // Sets the same `IsCancel` flag as the mixed print. The edit-number text uses the
                // previous version's total edit count in parentheses, or is empty when there is no
                // previous version.
                if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                    ReportCustomOrder.DataDefinition.FormulaFields["IsCancel"].Text = "1";
                else
                    ReportCustomOrder.DataDefinition.FormulaFields["IsCancel"].Text = "0";
                ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtFactureOutput"]).Text = strFacOutput;
                ((TextObject)ReportCustomOrder.ReportDefinition.Sections[1].ReportObjects["txtFactureEditNumber"]).Text =
                    ((MultiFolderDatasetPreviousVersion != null) ? "ویرایش (" + MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount + ")" : "");
                // A blank entry, such as the one produced by splitting an empty name string,
                // resolves to the system default printer. Other names are trimmed because the
                // split leaves spaces after commas.
                foreach (var printerName in PrinterNames)
                {
                    string result = "";
                    if (printerName.Trim() == "")
                    {
                        PrintDocument pd = new PrintDocument();
                        result = pd.PrinterSettings.PrinterName;
                    }
                    else { result = printerName.Trim(); }

                    // The help text points to the place printer setup for separated prints and to
                    // the integrated order printer setting otherwise. The unavailable printer is
                    // skipped and the next one is still tried.
                    if (!IsPrinterAvailable(result))
                    {
                        string leftWord = "";
                        if (isSeparated)
                            leftWord = "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید";
                        else
                            leftWord = "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ";

                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", result), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + leftWord, false, false);
                        continue;
                    }
                    ReportCustomOrder.PrintOptions.PrinterName = result;
                    // A failure on one printer is reported and the next printer is still tried.
                    try
                    {
                        // Prints one copy, uncollated, with pages 0 to 0, which covers all pages
                        // of the current selection.
                        ReportCustomOrder.PrintToPrinter(1, false, 0, 0);
                    }
                    catch (System.Exception ex)
                    {
                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ آشپزخانه سفارشی اتفاق افتاده است", "خطایی در هنگام چاپ سفارش سفارشی اتفاق افتاده است\n" + ex.ToString(), false, false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Reached by failures in loading, binding or setting report objects, including the
                // rethrown missing-object errors. The user sees an error box and the exception is
                // logged, and nothing further is printed.
                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ آشپزخانه سفارشی اتفاق افتاده است", "خطایی در هنگام چاپ سفارش سفارشی اتفاق افتاده است\n" + ex.ToString(), false, false);
                Ralnozo.Logging.LogError("CustomOrder.rpt فایل  پیدا نشد \n" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns a comma-separated printer list for a place, based on the facture's service kind.
        /// The caller splits it on ',' and ';'. Any other service kind, or any exception such as a
        /// place id not found by `FindBy`, returns an empty string. The caller's split turns that
        /// into one blank name, which means the default printer.
        /// </summary>
        string GetPrinterNamesOfGiveFoodPlace(int giveFoodPlaceId)
        {
            string printername = "";
            try
            {
                switch (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
                {
                    case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon:
                        {
                            // When a saloon place is set to separate printers by output kind,
                            // names come from the place/output-kind mapping rows. If no row
                            // matches, the place's own printer name is used.
                            if (MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId).IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL)
                            {
                                //select the kind output id for this order
                                int factureOutputKindId;
                                // An output id of 1 uses `Settings.DefaultSaloonId` as the kind.
                                // Any other output id reads the kind from the facture's output
                                // row.
                                if (MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_ID == 1)
                                    factureOutputKindId = Settings.DefaultSaloonId;
                                else
                                    factureOutputKindId = MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID;
                                string strSelect = string.Format("FACTURE_OUTPUT_KIND_ID = {0} AND GIVE_FOOD_PLACE_ID = {1}", factureOutputKindId, giveFoodPlaceId);
                                DataRow[] rowsfound = MultiFolderDataset.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Select(strSelect);
                                if (rowsfound != null && rowsfound.Length > 0)
                                {
                                    // Joins every matching mapping row. Two rows with "K1" and
                                    // "K2" give "K1,K2", so the caller prints on both.
                                    for (int i = 0; i < rowsfound.Length; i++)
                                    {
                                        if (i != 0)
                                            printername += ",";
                                        printername += rowsfound[i]["PRINTER_NAME_VC"].ToString();
                                    }
                                }
                                else
                                    printername = MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId).GIVE_FOOD_PLACE_PRINTER_NAME_VC;
                            }
                            else
                                printername = MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId).GIVE_FOOD_PLACE_PRINTER_NAME_VC;
                        }
                        break;
                    // Packaging and delivery orders always use the place's single configured
                    // printer name, with no output-kind mapping.
                    case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging:
                    case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery:
                        {
                            printername = MultiFolderDataset.GIVE_FOOD_PLACE.FindByGIVE_FOOD_PLACE_ID(giveFoodPlaceId).GIVE_FOOD_PLACE_PRINTER_NAME_VC;
                        }
                        break;
                }
            }
            catch
            {
                printername = "";
            }
            return printername;

        }
    }
}
