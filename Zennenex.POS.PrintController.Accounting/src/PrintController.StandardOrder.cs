/*
 * Builds one order ticket (a PrintOrderUC) for the current facture held in MultiFolderDataset and
 * sends it to the configured printers. Header fields come from FACTURE[0], from Settings flags and
 * from str* fields of the partial class, and the item lines come from FACTURE_CONTAINER. When the
 * call is for an edit and MultiFolderDatasetPreviousVersion is set, current rows are compared with
 * the previous version. Changed, added and removed wares are then marked with "** " and show their
 * old quantity. The shared fields printedTicketCount and strFacMixedFlag are written here. A
 * facture whose FACTURE_ACCOUNTING_KIND_IN is true prints a fixed notice instead of its wares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Principal;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using log4net;
using Ralnozo;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.UtilityClasses;
using DateTimeConverter = Zennenex.POS.PrintController.Accounting.UtilityClasses.DateTimeConverter;
namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// Fills printOrder, then builds four parallel lists (orderNames, orderQuantity,
        /// orderQuantityPrevious, isDescriptions), where index k of each describes the same printed
        /// line. With isSeparated true, only wares whose WARERow points at drGiveFoodPlace are
        /// listed. With isSeparated false, every ware is listed and drGiveFoodPlace is never read.
        /// The method returns without printing when no line is produced, except on the cancellation
        /// path of the unified branch.
        /// </summary>
        private void PrintStandardOrder(bool isSeparated, MultiFolderDataSet.GIVE_FOOD_PLACERow drGiveFoodPlace,
            bool isEdited)
        {
            // A new control is created for each call, and every property used for the ticket is
            // set below before the first PrintToPrinter call.
            var printOrder = new PrintOrderUC();

            // The ArrayLists hold mixed values: a ware name or note chunk in orderNames, and in
            // the quantity lists either a row's quantity value, the int 0 for note lines, or the
            // string "-" where that side has no quantity.
            var orderNames = new ArrayList();
            var orderQuantity = new ArrayList();
            // Filled only in edit mode; on a first print it stays empty while the other lists
            // grow.
            var orderQuantityPrevious =new ArrayList();
            // True marks a line that is a chunk of a ware's note, false a ware line; it grows in
            // step with orderNames.
            var isDescriptions = new List<bool>();
            // Reversed colours are used when the facture's service kind is Saloon, Packaging or
            // Delivery and the matching Settings flag for that kind is on; for any other kind
            // NegativeColor is left as the control has it.
            if ((Settings.ReverseOrderPrintColorForSaloon &&
                MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon) ||
                (Settings.ReverseOrderPrintColorForPackage &&
                MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging) ||
                (Settings.ReverseOrderPrintColorForDelivery &&
                MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
            {
                printOrder.NegativeColor = true;
            }
            // A first print is marked FirstTime and an edit IsEdited; the next check can still
            // turn a first print into IsEdited.
            printOrder.SetIsEdited(isEdited ? OrderEditStatus.IsEdited : OrderEditStatus.FirstTime);
            // A facture on its first order print (FACTURE_ORDER_PRINT_NO_IN = 1), not called as an
            // edit, is still marked IsEdited when its service kind differs from the previous
            // version's. The item lists are nevertheless built by the first-print path, because
            // isEdited itself stays false.
            if (!isEdited && MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1 &&
                    MultiFolderDatasetPreviousVersion !=null && MultiFolderDatasetPreviousVersion.FACTURE[0] != null &&
                    MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_SERVICE_KIND_IN !=
                    MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
            {
                printOrder.SetIsEdited(OrderEditStatus.IsEdited);
            }
            printOrder.FactureId = MultiFolderDataset.FACTURE[0].FACTURE_ID;
            // Guest count is copied only when ShowGuestCount is on; IsShowGuestCount is set in
            // both branches.
            if (Settings.ShowGuestCount)
            {
                printOrder.GuestCount = MultiFolderDataset.FACTURE[0].FACTURE_GUEST_COUNT_IN.ToString();
                printOrder.IsShowGuestCount = true;
            }
            else printOrder.IsShowGuestCount = false;
            printOrder.FactureNumber = MultiFolderDataset.FACTURE[0].FactureNumber;
            // A null print number or a value of 1 leaves the header empty; from 2 up the header
            // reads reprint with the count, e.g. 3 gives "چاپ مجدد (3)".
            if (!MultiFolderDataset.FACTURE[0].IsFACTURE_ORDER_PRINT_NO_INNull())
            {
                if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN > 1)
                {
                    printOrder.HeaderText = "چاپ مجدد (" + MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN + ")";

                }
                else
                    printOrder.HeaderText = "";
            }
            else
                printOrder.HeaderText = "";
            // strFacUserName, strFacService, strFacOutput, strFacMemberName, strFacMemberAddr and
            // strKitDescription are fields of the partial class copied here as they stand; this
            // method does not set them.
            printOrder.CashierName = strFacUserName;
            printOrder.ServiceKind = strFacService;
            printOrder.FactureOutput = strFacOutput;
            // The facture's timestamp is shown as a Jalali date through the project's
            // DateTimeConverter.
            printOrder.Date = DateTimeConverter.getJalaliDateStr(MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);

            // DeliverTime is shown whenever it is set, in either mode. Without it, an edit shows
            // the current clock and a first print shows the facture's own time. For example, a
            // facture made at 12:40 and edited at 13:05 without DeliverTime prints 13:05.
            if (isEdited)
            {
                if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                {
                    printOrder.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                }
                else
                {
                    printOrder.Time = DateTime.Now.ToString("HH:mm");
                }
            }
            else
            {
                if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                {
                    printOrder.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");

                }
                else
                    printOrder.Time = MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.ToString("HH:mm");
            }
            // The member name is printed only when PrintMemberNameOnOrder is on, with the address
            // joined by " - " when MustPrintAddress is also on; otherwise the field is cleared.
            if (Settings.PrintMemberNameOnOrder)
            {
                if (Settings.MustPrintAddress)
                {
                    printOrder.MemberName = strFacMemberName + " - " + strFacMemberAddr;
                }
                else
                {
                    printOrder.MemberName = strFacMemberName;
                }
            }
            else
                printOrder.MemberName = "";
            printOrder.Description = strKitDescription;
            // Separated mode: one ticket for the station drGiveFoodPlace, holding only that
            // station's wares.
            if (isSeparated)
            {
                // Distinct stations met across all wares of the facture, not only this station's;
                // read after the loops to build the mixed-ticket flag.
                var giveFoodPlaces = new List<MultiFolderDataSet.GIVE_FOOD_PLACERow>();
                // Current rows are walked first, and in edit mode previous rows are walked
                // afterwards to add removed wares, so removals print below current items.
                foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drFacCon in MultiFolderDataset.FACTURE_CONTAINER)
                {
                    // Wares with no station are skipped entirely here: they neither count toward
                    // giveFoodPlaces nor appear on this ticket.
                    if (!drFacCon.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                    {
                        // The Contains check keeps each station row in the list once.
                        if (!giveFoodPlaces.Contains(drFacCon.WARERow.GIVE_FOOD_PLACERow))
                        {
                            giveFoodPlaces.Add(drFacCon.WARERow.GIVE_FOOD_PLACERow);
                        }
                        // Only wares of the requested station go on this ticket; the others were
                        // only counted in giveFoodPlaces above.
                        if (drFacCon.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            // First print, or no previous version to compare with: every ware of
                            // this station is listed with its current quantity and no "**" mark.
                            if (!isEdited || MultiFolderDatasetPreviousVersion==null)
                            {
                                // The name is passed with the limit 24 to TrimLongStringLenght.
                                orderNames.Add(
                                StringUtility.TrimLongStringLenght(drFacCon.WARERow.WARE_NAME_VC,
                                    24));
                                orderQuantity.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                // A non-empty note follows its ware as extra lines with quantity 0
                                // and isDescriptions true.
                                if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                    !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                {
                                    // The note is cut into lines of 35 characters over Length / 35
                                    // + 1 passes: every pass but the last takes a full
                                    // 35-character slice, and the last takes whatever remains. For
                                    // an 80-character note, 80 / 35 + 1 = 3 passes give characters
                                    // 0–34, 35–69 and 70–79.
                                    int start = 0;
                                    string res = "";

                                    for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                    {
                                        // On the last pass, where i equals Length / 35, the inner
                                        // loop stops at the note's end instead of taking a full
                                        // 35.
                                        if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                        {
                                            for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                            }
                                        }
                                        else
                                        {
                                            // Earlier passes always have 35 characters available,
                                            // since the note holds Length / 35 full slices.
                                            for (int j = start; j < start + 35; j++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                            }
                                        }
                                        // start moves 35 forward each pass, so the last pass
                                        // begins right after the final full slice.
                                        start = start + 35;
                                        orderNames.Add(res);
                                        // Note lines carry quantity 0 so the lists stay aligned
                                        // index for index.
                                        orderQuantity.Add(0);
                                        isDescriptions.Add(true);
                                        res = "";
                                    }

                                }
                            }
                            else
                            {
                                // Edit mode: foundChange starts true and is cleared only when the
                                // previous version has a row for the same ware and note with an
                                // equal quantity.
                                bool foundChange = true;
                                MultiFolderDataSet.FACTURE_CONTAINERRow[] changedFacCons = null;
                                // A null note is matched against a null or empty note in the
                                // previous version, and an empty note against an empty note.
                                if (drFacCon.IsALL_DESCRIPTIONS_VCNull())
                                {
                                    changedFacCons =
                                        (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                        MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(
                                            string.Format("WARE_ID = {0} AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')",
                                                          drFacCon.WARE_ID.ToString()));
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                    {
                                        changedFacCons =
                                            (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                            MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(
                                                string.Format(
                                                    "WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''",
                                                    drFacCon.WARE_ID.ToString()));
                                    }
                                    else
                                    {
                                        // The note is embedded in a DataTable.Select filter as a
                                        // quoted literal, so each single quote is doubled; a note
                                        // it's becomes 'it''s' in the expression.
                                        changedFacCons =
                                            (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                            MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(
                                                string.Format(
                                                    "WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'",
                                                    drFacCon.WARE_ID.ToString(), drFacCon.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                                    }
                                }
                                // Only the first matching previous row is compared; a match with a
                                // different quantity, or no match at all, counts as a change.
                                if (changedFacCons != null && changedFacCons.Length != 0 &&
                                    changedFacCons[0].FACTURE_CONTAINER_WARE_QUANTITY_VC ==
                                    drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                {
                                    foundChange = false;
                                }
                                // Changed and new rows are printed whatever
                                // JustPrintChangesOnOrder says.
                                if (foundChange)
                                {
                                    // The "** " prefix is added before the 24 limit is applied, so
                                    // it takes part of the width; the previous quantity goes into
                                    // orderQuantityPrevious beside the new one.
                                    orderNames.Add(
                                    StringUtility.TrimLongStringLenght("** " + drFacCon.WARERow.WARE_NAME_VC,
                                        24));
                                    orderQuantity.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    isDescriptions.Add(false);
                                    
                                    // No previous row for this ware and note means a newly added
                                    // line, shown with "-" as the old quantity; otherwise the
                                    // first match's quantity is shown.
                                    if (changedFacCons.Length == 0)
                                    {
                                        orderQuantityPrevious.Add("-");
                                    }
                                    else
                                    {
                                        orderQuantityPrevious.Add(changedFacCons[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    }
                                    // Note chunks here also push 0 into orderQuantityPrevious,
                                    // keeping all four lists the same length in edit mode.
                                    if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                        !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                    {
                                        int start = 0;
                                        string res = "";

                                        for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                        {
                                            if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                            {
                                                for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                                {
                                                    res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                                }
                                            }
                                            else
                                            {
                                                for (int j = start; j < start + 35; j++)
                                                {
                                                    res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                                }
                                            }
                                            start = start + 35;
                                            orderNames.Add(res);
                                            orderQuantity.Add(0);
                                            orderQuantityPrevious.Add(0);
                                            isDescriptions.Add(true);
                                            res = "";
                                        }
                                    }
                                }
                                else if (!foundChange && !Settings.JustPrintChangesOnOrder && changedWareGiveFoodPlaceIds.Contains(drFacCon.WARERow.GIVE_FOOD_PLACE_ID))
                                {
                                    // Unchanged ware: listed without the "**" mark only when
                                    // JustPrintChangesOnOrder is off and this station's id is in
                                    // changedWareGiveFoodPlaceIds, a collection filled outside
                                    // this method. Otherwise the ware is left off the ticket.
                                    orderNames.Add(
                                    StringUtility.TrimLongStringLenght(drFacCon.WARERow.WARE_NAME_VC,
                                        24));
                                    orderQuantity.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    isDescriptions.Add(false);

                                    // Since the ware is unchanged, a match exists here, and the
                                    // old quantity shown equals the new one.
                                    if (changedFacCons.Length == 0)
                                    {
                                        orderQuantityPrevious.Add("-");
                                    }
                                    else
                                    {
                                        orderQuantityPrevious.Add(changedFacCons[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    }
                                    if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                        !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                    {
                                        int start = 0;
                                        string res = "";

                                        for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                        {
                                            if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                            {
                                                for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                                {
                                                    res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                                }
                                            }
                                            else
                                            {
                                                for (int j = start; j < start + 35; j++)
                                                {
                                                    res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                                }
                                            }
                                            start = start + 35;
                                            orderNames.Add(res);
                                            orderQuantity.Add(0);
                                            orderQuantityPrevious.Add(0);
                                            isDescriptions.Add(true);
                                            res = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass, edit mode only: previous-version rows of this station are checked
                // for removal.
                if (isEdited && MultiFolderDatasetPreviousVersion != null)
                {
                    foreach (
                        MultiFolderDataSet.FACTURE_CONTAINERRow drFacCon in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                    {
                        // The station test uses the ware row reached through drFacCon.WARERow in
                        // the previous dataset.
                        if (!drFacCon.WARERow.IsGIVE_FOOD_PLACE_IDNull() && drFacCon.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            // Here a cleared flag means removal: it is cleared when the current
                            // version has no row with the same ware and note. Quantity is not
                            // compared, since changed quantities were already listed by the first
                            // pass.
                            bool foundChange = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] changedFacCons = null;
                            if (drFacCon.IsALL_DESCRIPTIONS_VCNull())
                            {
                                changedFacCons =
                                    (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                    MultiFolderDataset.FACTURE_CONTAINER.Select(
                                        string.Format("WARE_ID = {0} AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')",
                                                      drFacCon.WARE_ID.ToString()));
                            }
                            else
                            if (string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                            {
                                changedFacCons =
                                    (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                    MultiFolderDataset.FACTURE_CONTAINER.Select(
                                        string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''",
                                                      drFacCon.WARE_ID.ToString()));
                            }
                            else
                            {
                                changedFacCons =
                                    (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                    MultiFolderDataset.FACTURE_CONTAINER.Select(
                                        string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'",
                                                      drFacCon.WARE_ID.ToString(), drFacCon.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                            }

                            if (changedFacCons == null || changedFacCons.Length == 0)
                            {
                                foundChange = false;
                            }
                            if (!foundChange)
                            {
                                // Removed ware: its name is read from the current dataset's WARE
                                // table by WARE_ID, so that ware row has to be present there. It
                                // is marked "** ", shown with "-" as the new quantity and the
                                // previous row's quantity as the old.
                                orderNames.Add(
                                StringUtility.TrimLongStringLenght("** " + MultiFolderDataset.WARE.FindByWARE_ID(drFacCon.WARE_ID).WARE_NAME_VC, 24));
                                orderQuantity.Add("-");
                                orderQuantityPrevious.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                // Its note is printed in the same 35-character lines as current
                                // wares.
                                if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                    !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                {
                                    int start = 0;
                                    string res = "";

                                    for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                    {
                                        if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                        {
                                            for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                            }
                                        }
                                        else
                                        {
                                            for (int j = start; j < start + 35; j++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                            }
                                        }
                                        start = start + 35;
                                        orderNames.Add(res);
                                        orderQuantity.Add(0);
                                        orderQuantityPrevious.Add(0);
                                        isDescriptions.Add(true);
                                        res = "";
                                    }

                                }
                            }
                        }
                    }
                }
                // A station with nothing to print gets no ticket and is not counted in
                // printedTicketCount.
                if(orderNames.Count==0)
                    return ;
                // printedTicketCount is a shared field counting tickets that had lines; it is
                // incremented once per call, before printing, whatever the printers' outcome.
                printedTicketCount++;
                // When FACTURE_ACCOUNTING_KIND_IN is true, the built lines are discarded and
                // replaced by a fixed four-line notice saying the order has been cancelled and
                // should be taken out of the order queue. The notice prints only if this station
                // had at least one line, because the empty check above runs first.
                if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                {
                    printOrder.IsFactureDeleted = true;
                    orderNames.Clear();
                    orderQuantity.Clear();
                    orderQuantityPrevious.Clear();
                    isDescriptions.Clear();
                    orderNames.Add("این سفارش ابطال");
                    orderNames.Add("شده است");
                    orderNames.Add("لطفا از صف سفارش ها");
                    orderNames.Add("خارج شود");
                    // Each notice line gets the string "0" as quantity; orderQuantityPrevious
                    // stays empty.
                    orderQuantity.Add("0");
                    orderQuantity.Add("0");
                    orderQuantity.Add("0");
                    orderQuantity.Add("0");
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                }
                // The lists are handed to the control only once complete; nothing in this method
                // changes them afterwards.
                printOrder.IsDescriptions = isDescriptions;
                printOrder.WareNameList = orderNames;
                printOrder.QuantityList = orderQuantity;
                printOrder.QuantityListPrevious = orderQuantityPrevious;

                //give_food_flag
                if (giveFoodPlaces.Count > 1)
                {
                    // With wares at more than one station, the flag lists the other stations'
                    // names. For this station A plus B and C, the loop builds "فیش مختلط ( B - C -
                    // ". The Substring then drops the last two characters "- " and ")" is
                    // appended, giving "فیش مختلط ( B - C )".
                    strFacMixedFlag = "فیش مختلط ( ";
                    for (int foodIndex = 0; foodIndex < giveFoodPlaces.Count; foodIndex++)
                    {
                        if (giveFoodPlaces[foodIndex].GIVE_FOOD_PLACE_ID != drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                            strFacMixedFlag += giveFoodPlaces[foodIndex].GIVE_FOOD_PLACE_NAME_VC + " - ";
                    }
                    strFacMixedFlag = strFacMixedFlag.Substring(0, strFacMixedFlag.Length - 2) + ")";
                }
                else
                {
                    strFacMixedFlag = "";
                }
                // strFacMixedFlag is a field, so its value stays set after the call.
                printOrder.MixedFactorFlag = strFacMixedFlag;
                // Printer rows for this facture's service kind are looked up with the key "Order"
                // plus the kind number, e.g. Order2 for kind 2. Each row carries a PrinterName
                // list and a Count.
                var dt = PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                     
                // A non-null result takes over from the station's own printers; a non-null but
                // empty result prints nothing in this branch.
                if (dt != null)
                {
                    foreach (DataRow dr in dt)
                    {
                        // Each row's list is printed Count times, one full pass over its names per
                        // copy; Count 2 with "P1;P2" prints to P1, P2, P1, P2.
                        for (int n = 1; n <= Convert.ToInt32(dr["Count"]); n++)
                        {
                            // A failure on one printer shows an error and moves on to the next
                            // printer of the list.
                            foreach (string printerName in dr["PrinterName"].ToString().Split(',', ';'))
                            {
                                try
                                {
                                    // A missing printer shows an error box naming it and the
                                    // settings menu path to check, and printing continues with the
                                    // next name.
                                    if (IsPrinterAvailable(printerName.Trim()))
                                    {
                                        printOrder.PrintToPrinter(printerName.Trim());
                                    }
                                    else
                                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
  String.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ", false, false);

                                }
                                catch (Exception ex)
                                {
                                    // Any exception from the availability check or the print call
                                    // is shown with its full text.
                                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها",
                                        "نام چاپگرها را درست وارد نکرده اید" + ex.ToString(), false, false);
                                }
                            }
                        }
                    }

                }
                else
                {
                    // Without a service-kind list, the station's own printer names are used, split
                    // on ',' or ';'.
                    foreach (
                        string printerName in
                            GetPrinterNamesOfGiveFoodPlace(drGiveFoodPlace.GIVE_FOOD_PLACE_ID).Split(',', ';'))
                    {
                        try
                        {
                            // The not-found message here points to the warehouse menu where
                            // production places are defined, not to the station settings.
                            if (IsPrinterAvailable(printerName))
                            {
                                printOrder.PrintToPrinter(printerName.Trim());
                            }
                            else
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
              String.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید", false, false);

                        }
                        catch (Exception ex)
                        {
                            // In this path a print failure is only logged, with no message box.
                            Ralnozo.Logging.LogError("PocketPCServer: Error when printing order \n" + ex.ToString());
                        }
                    }
                }
            }
            else
            {
                // Unified mode: all wares go on one ticket, unless FACTURE_ACCOUNTING_KIND_IN is
                // true, in which case the notice is printed without building lists.
                if (!MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                {
                    // Same rules as the separated branch but with no station filter, so wares with
                    // or without a station are all included.
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drFacCon in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        // First print or no previous version: every ware is listed with its
                        // current quantity.
                        if (!isEdited || MultiFolderDatasetPreviousVersion == null)
                        {
                            orderNames.Add(
                            StringUtility.TrimLongStringLenght(drFacCon.WARERow.WARE_NAME_VC,
                                24));
                            orderQuantity.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                            isDescriptions.Add(false);
                            if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                            {
                                int start = 0;
                                string res = "";

                                for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                {
                                    if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                    {
                                        for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                        {
                                            res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                        }
                                    }
                                    else
                                    {
                                        for (int j = start; j < start + 35; j++)
                                        {
                                            res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                        }
                                    }
                                    start = start + 35;
                                    orderNames.Add(res);
                                    orderQuantity.Add(0);
                                    isDescriptions.Add(true);
                                    res = "";
                                }

                            }
                        }
                        else
                        {
                            // Edit mode: matching and change detection follow the same rules as in
                            // the separated branch.
                            bool foundChange = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] changedFacCons = null;
                            if (drFacCon.IsALL_DESCRIPTIONS_VCNull())
                            {
                                changedFacCons =
                                    (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                    MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(
                                        string.Format("WARE_ID = {0} AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')",
                                                      drFacCon.WARE_ID.ToString()));
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                {
                                    changedFacCons =
                                        (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                        MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(
                                            string.Format(
                                                "WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''",
                                                drFacCon.WARE_ID.ToString()));
                                }
                                else
                                {
                                    changedFacCons =
                                        (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                        MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(
                                            string.Format(
                                                "WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'",
                                                drFacCon.WARE_ID.ToString(), drFacCon.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                                }
                            }
                            if (changedFacCons != null && changedFacCons.Length != 0 &&
                                changedFacCons[0].FACTURE_CONTAINER_WARE_QUANTITY_VC ==
                                drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                            {
                                foundChange = false;
                            }
                            if (foundChange)
                            {
                                orderNames.Add(
                                StringUtility.TrimLongStringLenght("** " + drFacCon.WARERow.WARE_NAME_VC,
                                    24));
                                orderQuantity.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                
                                if (changedFacCons.Length == 0)
                                {
                                    orderQuantityPrevious.Add("-");
                                }
                                else
                                {
                                    orderQuantityPrevious.Add(changedFacCons[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }
                                if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                    !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                {
                                    int start = 0;
                                    string res = "";

                                    for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                    {
                                        if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                        {
                                            for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                            }
                                        }
                                        else
                                        {
                                            for (int j = start; j < start + 35; j++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                            }
                                        }
                                        start = start + 35;
                                        orderNames.Add(res);
                                        orderQuantity.Add(0);
                                        orderQuantityPrevious.Add(0);
                                        isDescriptions.Add(true);
                                        res = "";
                                    }
                                }
                            }
                                else if (!foundChange && !Settings.JustPrintChangesOnOrder)
                                {
                                    // Unchanged ware: reprinted unmarked when
                                    // JustPrintChangesOnOrder is off; unlike the separated branch,
                                    // no station list is consulted.
                                    orderNames.Add(
                                    StringUtility.TrimLongStringLenght(drFacCon.WARERow.WARE_NAME_VC,
                                        24));
                                    orderQuantity.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    isDescriptions.Add(false);

                                    if (changedFacCons.Length == 0)
                                    {
                                        orderQuantityPrevious.Add("-");
                                    }
                                    else
                                    {
                                        orderQuantityPrevious.Add(changedFacCons[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    }
                                    if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                        !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                    {
                                        int start = 0;
                                        string res = "";

                                        for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                        {
                                            if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                            {
                                                for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                                {
                                                    res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                                }
                                            }
                                            else
                                            {
                                                for (int j = start; j < start + 35; j++)
                                                {
                                                    res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                                }
                                            }
                                            start = start + 35;
                                            orderNames.Add(res);
                                            orderQuantity.Add(0);
                                            orderQuantityPrevious.Add(0);
                                            isDescriptions.Add(true);
                                            res = "";
                                        }
                                    }
                                }
                            }
                        }
                    // Removed wares are looked for among all previous rows, without the station
                    // filter of the separated branch.
                    if (isEdited && MultiFolderDatasetPreviousVersion != null)
                    {
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drFacCon in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                        {
                            bool foundChange = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] changedFacCons = null;
                            if (drFacCon.IsALL_DESCRIPTIONS_VCNull())
                            {
                                changedFacCons =
                                    (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                    MultiFolderDataset.FACTURE_CONTAINER.Select(
                                        string.Format("WARE_ID = {0} AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')",
                                                      drFacCon.WARE_ID.ToString()));
                            }
                            else
                                if (string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                {
                                    changedFacCons =
                                        (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                        MultiFolderDataset.FACTURE_CONTAINER.Select(
                                            string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''",
                                                          drFacCon.WARE_ID.ToString()));
                                }
                                else
                                {
                                    changedFacCons =
                                        (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                                        MultiFolderDataset.FACTURE_CONTAINER.Select(
                                            string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'",
                                                          drFacCon.WARE_ID.ToString(), drFacCon.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                                }

                            if (changedFacCons == null || changedFacCons.Length == 0)
                            {
                                foundChange = false;
                            }
                            if (!foundChange)
                            {
                                // The name comes from the current WARE table, as in the separated
                                // branch.
                                orderNames.Add(
                                StringUtility.TrimLongStringLenght("** " + MultiFolderDataset.WARE.FindByWARE_ID(drFacCon.WARE_ID).WARE_NAME_VC, 24));
                                orderQuantity.Add("-");
                                orderQuantityPrevious.Add(drFacCon.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                if (!drFacCon.IsALL_DESCRIPTIONS_VCNull() &&
                                    !string.IsNullOrEmpty(drFacCon.ALL_DESCRIPTIONS_VC))
                                {
                                    int start = 0;
                                    string res = "";

                                    for (int i = 0; i < drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1; i++)
                                    {
                                        if (drFacCon.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == i)
                                        {
                                            for (int k = start; k < drFacCon.ALL_DESCRIPTIONS_VC.Length; k++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[k].ToString();
                                            }
                                        }
                                        else
                                        {
                                            for (int j = start; j < start + 35; j++)
                                            {
                                                res = res + drFacCon.ALL_DESCRIPTIONS_VC[j].ToString();
                                            }
                                        }
                                        start = start + 35;
                                        orderNames.Add(res);
                                        orderQuantity.Add(0);
                                        orderQuantityPrevious.Add(0);
                                        isDescriptions.Add(true);
                                        res = "";
                                    }

                                }
                            }
                        }
                    }
                    // An edit with JustPrintChangesOnOrder on and nothing changed yields no lines,
                    // as does a facture with no rows; nothing prints and printedTicketCount stays
                    // unchanged.
                    if (orderNames.Count == 0)
                        return;
                    // Counted only for a non-cancelled ticket with lines.
                    printedTicketCount++;
                }
                else
                {
                    // Cancellation notice: this path prints even when the facture has no rows, and
                    // it does not add to printedTicketCount.
                    printOrder.IsFactureDeleted = true;
                    orderNames.Clear();
                    orderQuantity.Clear();
                    orderQuantityPrevious.Clear();
                    orderNames.Add("این سفارش ابطال");
                    orderNames.Add("شده است");
                    orderNames.Add("لطفا از صف سفارش ها");
                    orderNames.Add("خارج شود");
                    orderQuantity.Add("0");
                    orderQuantity.Add("0");
                    orderQuantity.Add("0");
                    orderQuantity.Add("0");
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                }
                printOrder.IsDescriptions = isDescriptions;
                printOrder.WareNameList = orderNames;
                printOrder.QuantityList = orderQuantity;
                printOrder.QuantityListPrevious = orderQuantityPrevious;

                // A ticket built here is labelled with the unified-ticket text "فیش یکپارچه".
                if (!isSeparated)
                {
                    printOrder.MixedFactorFlag = "فیش یکپارچه";
                }
                else
                {
                    printOrder.MixedFactorFlag = "";
                }
                // The ticket goes first to every name in AllOrderPrinterName, if set, and then
                // also to the service-kind list below; the two are not alternatives.
                if (!string.IsNullOrEmpty(Settings.AllOrderPrinterName))
                {
                    // Names may be separated by ',' or ';' and are trimmed before use.
                    foreach (string printerName in Settings.AllOrderPrinterName.Split(',', ';'))
                    {
                        try
                        {
                            if (IsPrinterAvailable(printerName.Trim()))
                                printOrder.PrintToPrinter(printerName.Trim());
                            else
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
 String.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ", false, false);
                         }
                        catch (Exception ex)
                        {
                            // A failure here is logged and the loop moves on to the next name.
                            Ralnozo.Logging.LogError("PrintController: Error when printing order \n" + ex.ToString());
                        }
                    }
                }
                {
                    // Same service-kind lookup as the separated branch; with no list, or an empty
                    // one, the method ends after the unified printers.
                    DataRowCollection tableOrder =
                      PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                    if (tableOrder == null)
                        return;
                    if (tableOrder.Count == 0)
                        return;
                    foreach (DataRow dr in tableOrder)
                    {
                        // Count copies per row, each copy going to every name in the row.
                        for (int n = 1; n <= Convert.ToInt32(dr["Count"]); n++)
                        {
                            foreach (string printerName in dr["PrinterName"].ToString().Split(',', ';'))
                            {
                                try
                                {
                                    if (IsPrinterAvailable(printerName.Trim()))
                                    {
                                        printOrder.PrintToPrinter(printerName.Trim());
                                    }
                                    else
                                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
   String.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ", false, false);

                                }
                                catch (Exception ex)
                                {
                                    // Errors on this list are shown in a message box rather than
                                    // logged.
                                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا",
                                        "خطا در تنظیمات چاپگرها",
                                        "نام چاپگرها را درست وارد نکرده اید" + ex.ToString(), false, false);
                                }
                            }
                        }
                    }
                }


            }
        }
    }
}
