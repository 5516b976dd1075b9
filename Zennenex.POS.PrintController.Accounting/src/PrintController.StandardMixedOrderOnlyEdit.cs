/*
 * Prints kitchen-style order tickets for a mixed-order setup: one ticket per printer entry in
 * Settings.MixedOrderPrint, each listing only the order lines whose ware's give-food place is in
 * that entry's place list. Each entry also names an output kind and an optional output number,
 * which decide from the current order's service kind and output kind whether the entry prints at
 * all. On a first print every matching line is listed. On an edit, the current order rows are
 * compared with MultiFolderDatasetPreviousVersion to list added, changed and removed lines. The
 * lists are handed to PrintOrderUCOnlyEdit, which prints to the named printer; if that printer is
 * not available, an error box is shown instead.
 */
namespace Zennenex.POS.PrintController.Accounting
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using BaseClasses;
    using UtilityClasses;
    using Zennenex.Utility.RalnozoMessageBox;

    public partial class PrintController : IDisposable
    {
        #region Mixed Order Print

        /// <summary>
        /// Walks every entry of the mixed-order setting in turn and prints at most one ticket per
        /// entry. isEdited chooses between the full first-print listing and the change listing
        /// built against the previous dataset version. MultiFolderDataset.FACTURE[0] is read for
        /// every entry, so the dataset must hold at least one facture row.
        /// </summary>
        private void PrintStandardMixedOrderOnlyEdit(bool isEdited)
        {
            // Entries are separated by ';' and each has the form "printer:places-kind-number", for
            // example "Kitchen:3,5-6-2".
            var lstMixedOrderPrintParameters = (Settings.MixedOrderPrint).Split(';');

            foreach (var str_MixedSourceSet in lstMixedOrderPrintParameters)
            {
                var strPrinterName = "";
                var strPlaceFoodIdArray = "";

                var str_MixedSourceSetSplitted = str_MixedSourceSet.Split(':');

                // An entry that does not split into exactly two parts on ':' ends the whole
                // method, not just this entry. With "A:1-6;" the first entry is printed, then the
                // empty entry after the trailing ';' splits into one part and the method returns
                // there.
                if (str_MixedSourceSetSplitted.Length != 2)
                {
                    return;
                }
                else
                {
                    // The printer name is the text before ':', trimmed. It is trimmed again before
                    // the availability check and the print call.
                    strPrinterName = str_MixedSourceSetSplitted[0].Trim();
                    // A missing kind or number part is taken as empty. An empty number part
                    // ("...-6-") turns off the output-number filter.
                    var options = str_MixedSourceSetSplitted[1].Trim().Split('-');

                    // The first '-' part is the comma-separated list of give-food place ids that
                    // this printer serves, for example "3,5" in "Kitchen:3,5-6-2".
                    strPlaceFoodIdArray = options[0];

                    // An empty or absent kind matches none of the kind checks below, so boolPrint
                    // stays false and the entry adds no lines and prints nothing.
                    var strOutPutKind = options.Length > 1 ? options[1] : "";
                    var strOutPutNumber = options.Length > 2 ? options[2] : "";
                    var strPrinterPlacefoodId = strPlaceFoodIdArray.Split(',');

                    if (strPrinterPlacefoodId.Length == 0)
                    {
                        return;
                    }
                    // One int per listed place id, in the same order as the setting. Rows are
                    // later kept only when their ware's place id is in this array.
                    var intPprinterPlacefoodId = new int[strPrinterPlacefoodId.Length];

                    for (int i = 0; i < strPrinterPlacefoodId.Length; i++)
                    {
                        try
                        {
                            // A place id that fails to parse is skipped silently, and its slot
                            // keeps the default 0. Rows whose ware has place id 0 then match this
                            // entry.
                            intPprinterPlacefoodId[i] = int.Parse(strPrinterPlacefoodId[i].Trim());
                        }
                        catch { }
                    }

                    // boolPrint is the output-kind gate and boolOutput the output-number gate.
                    // Both are fixed for the entry before any row is read, and a row is listed
                    // only when both are true.
                    var boolPrint = false;
                    var boolOutput = true;
                    // The kind is checked against the order's service kind. Kinds 6 and 7 print
                    // for any service kind. Kind 5 prints for service kinds 1 or 2, kind 4 for 0
                    // or 2, and kind 3 for 0 or 1. Kinds 2, 1 and 0 print only for the same
                    // service kind. Any other kind leaves boolPrint false.
                    if (strOutPutKind == "6" || strOutPutKind == "7")
                    {
                        boolPrint = true;
                    }
                    else if (strOutPutKind == "5")
                    {
                        // The service kind is compared as text through ToString, so a match
                        // depends on it rendering exactly as "0", "1" or "2".
                        if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1" || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2")
                        {
                            boolPrint = true;
                        }
                    }
                    else if (strOutPutKind == "4")
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2")
                        {
                            boolPrint = true;
                        }
                    }
                    else if (strOutPutKind == "3")
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1")
                        {
                            boolPrint = true;
                        }
                    }
                    else if (strOutPutKind == "2")
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "2")
                        {
                            boolPrint = true;
                        }
                    }
                    else if (strOutPutKind == "1")
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "1")
                        {
                            boolPrint = true;
                        }
                    }
                    else if (strOutPutKind == "0")
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0")
                        {
                            boolPrint = true;
                        }
                    }
                    // The output-number filter applies only to kinds 0, 3, 4 and 6, and only when
                    // a number was given. For kinds 1, 2, 5 and 7 the number part is ignored.
                    if (strOutPutKind == "0" || strOutPutKind == "3" || strOutPutKind == "4" || strOutPutKind == "6")
                    {
                        if (!string.IsNullOrEmpty(strOutPutNumber) == true)
                        {
                            try
                            {
                                // The filter only acts when the service kind is "0". Then the
                                // order's output kind id must equal the configured number. With
                                // "Kitchen:3,5-6-2", an order of service kind 0 with output kind
                                // id 4 is skipped, while one with id 2 prints. Orders of service
                                // kinds 1 or 2 pass regardless of the number.
                                if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN.ToString() == "0" && MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID != Convert.ToInt32(strOutPutNumber))
                                {
                                    boolOutput = false;
                                }
                            }
                            catch
                            {
                                // Any exception here clears boolOutput, such as a number part that
                                // Convert.ToInt32 cannot read. The entry is then skipped instead
                                // of stopping the other entries.
                                boolOutput = false;
                            }
                        }
                    }

                    // wareNames holds the printed lines (ware names and note chunks). quantities holds the
                    // current quantities, quantityDifferences the quantity change, and isDescriptions marks whether
                    // each line is a note. The edit passes append all four together, so they stay
                    // index-aligned; a first print leaves quantityDifferences empty.
                    var poPrintOrderUC = new PrintOrderUCOnlyEdit();
                    var wareNames = new ArrayList();
                    var quantities = new ArrayList();
                    var quantityDifferences = new ArrayList();
                    var isDescriptions = new List<bool>();
                    poPrintOrderUC.SetIsEdited(isEdited ? OrderEditStatus.IsEdited : OrderEditStatus.FirstTime);

                    poPrintOrderUC.FactureId = MultiFolderDataset.FACTURE[0].FACTURE_ID;
                    poPrintOrderUC.FactureNumber = MultiFolderDataset.FACTURE[0].FactureNumber;
                    // A header is set only when the stored order print count is present and above
                    // 1. In that case the header text carries the count, for example "(3)" on the
                    // third print. A count of null, 0 or 1 gives an empty header.
                    if (!MultiFolderDataset.FACTURE[0].IsFACTURE_ORDER_PRINT_NO_INNull())
                    {
                        if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN > 1)
                        {
                            poPrintOrderUC.HeaderText = "چاپ مجدد (" + MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN + ")";
                        }
                        else
                        {
                            poPrintOrderUC.HeaderText = "";
                        }
                    }
                    else
                    {
                        poPrintOrderUC.HeaderText = "";
                    }
                    poPrintOrderUC.CashierName = strFacUserName;
                    poPrintOrderUC.ServiceKind = strFacService;
                    poPrintOrderUC.FactureOutput = strFacOutput;
                    poPrintOrderUC.Date = DateTimeConverter.getJalaliDateStr(MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);

                    // For an edit ticket the time is the delivery time if one is set, otherwise
                    // the current clock time. A first print falls back to the order's own time
                    // instead.
                    if (isEdited)
                    {
                        if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                        {
                            poPrintOrderUC.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                        }
                        else
                        {
                            poPrintOrderUC.Time = DateTime.Now.ToString("HH:mm");
                        }
                    }
                    else
                    {
                        if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                        {
                            poPrintOrderUC.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                        }
                        else
                        {
                            poPrintOrderUC.Time = MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.ToString("HH:mm");
                        }
                    }

                    // The member name is printed only when PrintMemberNameOnOrder is on. With
                    // MustPrintAddress also on, the address is appended directly to the name, with
                    // no separator added here.
                    if (Settings.PrintMemberNameOnOrder)
                    {
                        if (Settings.MustPrintAddress)
                        {
                            poPrintOrderUC.MemberName = strFacMemberName + strFacMemberAddr;
                        }
                        else
                        {
                            poPrintOrderUC.MemberName = strFacMemberName;
                        }
                    }
                    else
                    {
                        poPrintOrderUC.MemberName = "";
                    }
                    poPrintOrderUC.Description = strKitDescription;
                    // A fixed label marks the ticket as coming from the mixed-order path.
                    poPrintOrderUC.MixedFactorFlag = "فیش ترکیبی";


                    // The edit branch makes two passes. The first goes over current rows to find
                    // lines that are new or changed against the previous version. The second goes
                    // over previous rows to find lines that are gone. Rows are matched on WARE_ID
                    // together with the full description text.
                    if (isEdited)
                    {
                        var boolPlaceFoodId = new bool[intPprinterPlacefoodId.Length];
                        var boolPlaceAllFoodId = true;

                        foreach (Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow item in MultiFolderDataset.FACTURE_CONTAINER)
                        {
                            for (int i = 0; i < intPprinterPlacefoodId.Length; i++)
                            {
                                if (intPprinterPlacefoodId[i] == item.WARERow.GIVE_FOOD_PLACE_ID)
                                {
                                    boolPlaceFoodId[i] = true;
                                }
                                else
                                {
                                    boolPlaceAllFoodId = false;
                                }
                            }
                        }

                        foreach (Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow item in MultiFolderDataset.FACTURE_CONTAINER)
                        {
                            // boolPrint and boolOutput are the same for every row of this entry.
                            // When either is false, no row of this pass is listed, and the entry
                            // prints nothing unless the removal pass adds lines.
                            if (intPprinterPlacefoodId.Contains(item.WARERow.GIVE_FOOD_PLACE_ID))
                            {
                                if (boolPrint)
                                {
                                    if (boolOutput)
                                    {
                                        var notExist = true;
                                        Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[] matchingRows = null;
                                        // A current row with a null description and one with an
                                        // empty description both look up previous rows whose
                                        // ALL_DESCRIPTIONS_VC equals ''.
                                        if (item.IsALL_DESCRIPTIONS_VCNull())
                                        {
                                            matchingRows = (MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER).Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", item.WARE_ID.ToString())) as Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[];
                                        }
                                        else if (string.IsNullOrEmpty(item.ALL_DESCRIPTIONS_VC))
                                        {
                                            matchingRows = (MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER).Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", item.WARE_ID.ToString())) as Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[];
                                        }
                                        else
                                        {
                                            // Single quotes in the description are doubled because
                                            // the DataTable filter expression uses them as string
                                            // delimiters. For example, the note no 'salt' is
                                            // written into the filter as no ''salt''.
                                            matchingRows =(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER).Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", 
                                                item.WARE_ID.ToString(), item.ALL_DESCRIPTIONS_VC.Replace("'", "''"))) as Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[];
                                        }

                                        // A line counts as unchanged only when a previous row with
                                        // the same ware and description exists and the first such
                                        // row has the same quantity. Any other case leaves
                                        // notExist true.
                                        if (matchingRows != null && matchingRows.Length > 0 && matchingRows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == item.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                        {
                                            notExist = false;
                                        }

                                        if (notExist)
                                        {
                                            // With no previous row for this ware and description,
                                            // the line is new. Its difference is its full
                                            // quantity: a new row of 2 is listed with quantity 2
                                            // and difference 2, prefixed "** ".
                                            if (matchingRows.Length == 0)
                                            {
                                                // A new row with quantity 0 adds nothing, so no
                                                // ticket line appears for it.
                                                if (item.FACTURE_CONTAINER_WARE_QUANTITY_VC != 0)
                                                {
                                                    quantityDifferences.Add(item.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                                    wareNames.Add("** " + item.WARERow.WARE_NAME_VC);
                                                    quantities.Add(item.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                                    isDescriptions.Add(false);

                                                    if (!item.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(item.ALL_DESCRIPTIONS_VC))
                                                    {
                                                        var descriptionStartIndex = 0;
                                                        var descriptionLine = "";
                                                        // The note is split into 35-character chunks, one
                                                        // note line each, in Length/35 + 1 passes. An
                                                        // 80-character note gives 3 passes: characters 0 to
                                                        // 34, 35 to 69, and 70 to 79. A note of exactly 70
                                                        // characters also gives 3 passes, and the last one
                                                        // starts at 70, so it adds an empty note line.
                                                        for (int i = 0; i < (item.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                                        {
                                                            // Only the last pass copies up to the end of the
                                                            // text. Earlier passes copy exactly 35 characters,
                                                            // which always lie inside the string because there
                                                            // are at least Length/35 full chunks before the
                                                            // last.
                                                            if (((item.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1 == i)
                                                            {
                                                                for (var charIndex = descriptionStartIndex; charIndex < item.ALL_DESCRIPTIONS_VC.Length; charIndex++)
                                                                {
                                                                    descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                for (var charIndex = descriptionStartIndex; charIndex < descriptionStartIndex + 35; charIndex++)
                                                                {
                                                                    descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                                }
                                                            }
                                                            // Each chunk is appended to all four lists at once,
                                                            // with quantity 0, difference 0 and the note flag.
                                                            // This keeps the lists index-aligned for the ticket.
                                                            descriptionStartIndex = descriptionStartIndex + 35;
                                                            wareNames.Add(descriptionLine);
                                                            quantities.Add(0);
                                                            quantityDifferences.Add(0);
                                                            isDescriptions.Add(true);
                                                            descriptionLine = "";
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // An existing line whose quantity changed shows the
                                                // difference in quantityDifferences, for example 2 to 5 gives +3,
                                                // while quantities keeps the new total of 5.
                                                if ((item.FACTURE_CONTAINER_WARE_QUANTITY_VC - matchingRows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC) != 0)
                                                {
                                                    // The difference is taken against the first matching
                                                    // previous row only. If several previous rows share
                                                    // the same ware and description, the others do not
                                                    // affect the result.
                                                    quantityDifferences.Add(item.FACTURE_CONTAINER_WARE_QUANTITY_VC - matchingRows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                                    wareNames.Add("** " + item.WARERow.WARE_NAME_VC);
                                                    quantities.Add(item.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                                    isDescriptions.Add(false);

                                                    // The changed line's note is chunked the same way as
                                                    // a new line's, 35 characters per note line,
                                                    // following the ware line.
                                                    if (!item.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(item.ALL_DESCRIPTIONS_VC))
                                                    {
                                                        var descriptionStartIndex = 0;
                                                        var descriptionLine = "";

                                                        for (int i = 0; i < (item.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                                        {
                                                            if (((item.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1 == i)
                                                            {
                                                                for (var charIndex = descriptionStartIndex; charIndex < item.ALL_DESCRIPTIONS_VC.Length; charIndex++)
                                                                {
                                                                    descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                for (var charIndex = descriptionStartIndex; charIndex < descriptionStartIndex + 35; charIndex++)
                                                                {
                                                                    descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                                }
                                                            }
                                                            descriptionStartIndex = descriptionStartIndex + 35;
                                                            wareNames.Add(descriptionLine);
                                                            quantities.Add(0);
                                                            quantityDifferences.Add(0);
                                                            isDescriptions.Add(true);
                                                            descriptionLine = "";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!notExist && !Settings.JustPrintChangesOnOrder)
                                            {
                                                if (!item.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(item.ALL_DESCRIPTIONS_VC))
                                                {
                                                    var descriptionStartIndex = 0;
                                                    var descriptionLine = "";
                                                    for (int i = 0; i < (item.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                                    {
                                                        if (((item.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1 == i)
                                                        {
                                                            for (var charIndex = descriptionStartIndex; charIndex < item.ALL_DESCRIPTIONS_VC.Length; charIndex++)
                                                            {
                                                                descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                            }
                                                        }
                                                        else
                                                        {
                                                            for (var charIndex = descriptionStartIndex; charIndex < descriptionStartIndex + 35; charIndex++)
                                                            {
                                                                descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                            }
                                                        }
                                                        descriptionStartIndex = descriptionStartIndex + 35;
                                                        descriptionLine = "";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The removal pass goes over the previous version's rows. It lists those
                        // that no longer have a current row with the same ware and description. A
                        // line whose note was edited therefore shows twice: once as removed under
                        // the old note, and once as added under the new one.
                        if (isEdited)
                        {
                            if (MultiFolderDatasetPreviousVersion != null)
                            {
                                // Only previous rows whose ware's place is served by this printer
                                // are considered, and the same kind and number gates apply as in
                                // the first pass.
                                foreach (Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow item in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                                {
                                    if (intPprinterPlacefoodId.Contains(item.WARERow.GIVE_FOOD_PLACE_ID))
                                    {
                                        if (boolPrint)
                                        {
                                            if (boolOutput)
                                            {
                                                // The current rows are searched with the same
                                                // WARE_ID and description filter as the first pass,
                                                // in the other direction.
                                                var isStillInOrder = true;
                                                Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[] matchingRows = null;
                                                if (item.IsALL_DESCRIPTIONS_VCNull())
                                                {
                                                    matchingRows = MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", item.WARE_ID.ToString())) as Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[];
                                                }
                                                else if (string.IsNullOrEmpty(item.ALL_DESCRIPTIONS_VC))
                                                {
                                                    matchingRows = MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", item.WARE_ID.ToString())) as Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[];
                                                }
                                                else
                                                {
                                                    matchingRows = MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", 
                                                        item.WARE_ID.ToString(), item.ALL_DESCRIPTIONS_VC.Replace("'", "''"))) as Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow[];
                                                }

                                                // Any current row with the same ware and description
                                                // counts as still present, whatever its quantity.
                                                // Quantity changes are listed by the first pass, not
                                                // here.
                                                if (matchingRows == null || matchingRows.Length == 0)
                                                {
                                                    isStillInOrder = false;
                                                }

                                                // A removed line is listed only when its old
                                                // quantity was not zero.
                                                if (!isStillInOrder && (-item.FACTURE_CONTAINER_WARE_QUANTITY_VC) != 0)
                                                {
                                                    // The ware name is looked up in the current
                                                    // dataset's WARE table by WARE_ID, so the removed
                                                    // ware must still exist in that table.
                                                    wareNames.Add("** " + MultiFolderDataset.WARE.FindByWARE_ID(item.WARE_ID).WARE_NAME_VC);
                                                    // Removed lines carry "-" as their quantity and the
                                                    // negated old quantity as their difference. A
                                                    // removed row of 3 prints with "-" and a difference
                                                    // of -3. The quantities list therefore mixes numbers
                                                    // and strings.
                                                    quantities.Add("-");
                                                    quantityDifferences.Add(-item.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                                    isDescriptions.Add(false);

                                                    if (!item.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(item.ALL_DESCRIPTIONS_VC))
                                                    {
                                                        var descriptionStartIndex = 0;
                                                        var descriptionLine = "";
                                                        for (int i = 0; i < (item.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                                        {
                                                            if (((item.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1 == i)
                                                            {
                                                                for (var charIndex = descriptionStartIndex; charIndex < item.ALL_DESCRIPTIONS_VC.Length; charIndex++)
                                                                {
                                                                    descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                for (var charIndex = descriptionStartIndex; charIndex < descriptionStartIndex + 35; charIndex++)
                                                                {
                                                                    descriptionLine = descriptionLine + item.ALL_DESCRIPTIONS_VC[charIndex];
                                                                }
                                                            }
                                                            descriptionStartIndex = descriptionStartIndex + 35;
                                                            wareNames.Add(descriptionLine);
                                                            quantities.Add(0);
                                                            quantityDifferences.Add(0);
                                                            isDescriptions.Add(true);
                                                            descriptionLine = "";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the order is not edited, every line of this printer's places is added, unmarked,
                        // with its note chunks; quantityDifferences stays empty.
                        var boolPlaceFoodId = new bool[intPprinterPlacefoodId.Length];
                        var boolPlaceAllFoodId = true;

                        foreach (Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow row in MultiFolderDataset.FACTURE_CONTAINER)
                        {
                            for (int i = 0; i < intPprinterPlacefoodId.Length; i++)
                            {
                                if (intPprinterPlacefoodId[i] == row.WARERow.GIVE_FOOD_PLACE_ID)
                                {
                                    boolPlaceFoodId[i] = true;
                                }
                                else
                                {
                                    boolPlaceAllFoodId = false;
                                }
                            }
                        }
                        // On a first print, each row of this printer's places is listed in table
                        // order with its current quantity. Each is followed by its note chunks.
                        foreach (Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet.FACTURE_CONTAINERRow row in MultiFolderDataset.FACTURE_CONTAINER)
                        {
                            // Rows whose ware has no give-food place id are skipped before the
                            // place list is checked.
                            if (!row.WARERow.IsGIVE_FOOD_PLACE_IDNull() && intPprinterPlacefoodId.Contains(row.WARERow.GIVE_FOOD_PLACE_ID))
                            {
                                if (boolPrint)
                                {
                                    if (boolOutput)
                                    {
                                        // First-print lines carry no "** " mark, unlike the lines
                                        // listed on an edit.
                                        wareNames.Add(row.WARERow.WARE_NAME_VC);
                                        quantities.Add(row.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                        isDescriptions.Add(false);
                                        if (!row.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(row.ALL_DESCRIPTIONS_VC))
                                        {
                                            var descriptionStartIndex = 0;
                                            var descriptionLine = "";
                                            // The 35-character chunking works as on the edit path.
                                            // The chunks here go into wareNames, quantities and
                                            // isDescriptions only.
                                            for (int i = 0; i < (row.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                            {
                                                if (((row.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1 == i)
                                                {
                                                    for (var charIndex = descriptionStartIndex; charIndex < row.ALL_DESCRIPTIONS_VC.Length; charIndex++)
                                                    {
                                                        descriptionLine = descriptionLine + row.ALL_DESCRIPTIONS_VC[charIndex];
                                                    }
                                                }
                                                else
                                                {
                                                    for (var charIndex = descriptionStartIndex; charIndex < descriptionStartIndex + 35; charIndex++)
                                                    {
                                                        descriptionLine = descriptionLine + row.ALL_DESCRIPTIONS_VC[charIndex];
                                                    }
                                                }
                                                descriptionStartIndex = descriptionStartIndex + 35;
                                                wareNames.Add(descriptionLine);
                                                quantities.Add(0);
                                                isDescriptions.Add(true);
                                                descriptionLine = "";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A ticket is sent only when at least one line was added for this printer, so
                    // printers with nothing to change are silent.
                    if (wareNames.Count != 0)
                    {
                        // For an order whose accounting kind flag is set, the collected lines are
                        // replaced by a four-line cancellation notice. quantityDifferences is left empty, so it
                        // no longer lines up with the other lists.
                        if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                        {
                            // IsFactureDeleted tells the ticket control that this is a
                            // cancellation. The flag is set only after at least one line was
                            // collected, so a printer with no lines for this order gets no
                            // cancellation ticket either.
                            poPrintOrderUC.IsFactureDeleted = true;

                            wareNames.Clear();
                            quantities.Clear();
                            quantityDifferences.Clear();
                            isDescriptions.Clear();

                            wareNames.Add("این سفارش ابطال");
                            wareNames.Add("شده است");
                            wareNames.Add("لطفا از صف سفارش ها");
                            wareNames.Add("خارج شود");

                            // The four cancellation lines get the string "0" as quantity and are
                            // not marked as notes, so they stay aligned with the four text lines.
                            quantities.Add("0");
                            quantities.Add("0");
                            quantities.Add("0");
                            quantities.Add("0");

                            isDescriptions.Add(false);
                            isDescriptions.Add(false);
                            isDescriptions.Add(false);
                            isDescriptions.Add(false);
                        }

                        // The control receives the note flags, the line texts and the differences.
                        // The differences are passed as QuantityListPrevious.
                        poPrintOrderUC.IsDescriptions = isDescriptions;
                        poPrintOrderUC.WareNameList = wareNames;
                        // On a first print this list is empty, and after a cancellation it is
                        // cleared. The control gets an empty list in both cases.
                        poPrintOrderUC.QuantityListPrevious = quantityDifferences;

                        // The printer name is checked before printing. A missing or misspelled
                        // name shows an error box instead of sending the ticket, and the loop then
                        // continues with the next entry.
                        if (IsPrinterAvailable(strPrinterName.Trim()))
                        {
                            poPrintOrderUC.PrintToPrinter(strPrinterName.Trim());
                        }
                        else
                        {
                            // The message names the printer from the setting and points to the
                            // station printer settings where the mixed-order printer is entered.
                            Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", strPrinterName.Trim()), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "تنظیمات ایستگاهی -> تب چاپگر -> چاپگر مختلط", false, false);
                        }
                    }
                }
            }
        }
        
        #endregion
    }
}
