/*
 * Builds and prints order tickets for the current invoice, either one ticket per give-food place
 * or one combined ticket. It does this by filling parallel lists of row text, quantity, quantity
 * change and a description flag, then handing them to a PrintOrderUCNew control. The invoice is
 * read from MultiFolderDataset. For edited orders its item rows are compared with
 * MultiFolderDatasetPreviousVersion, both ways, to mark changed and removed items. Header values
 * come from shared fields such as strFacUserName, strFacService and strKitDescription, which are
 * read as they stand and so must be set before the call. The method writes back strFacMixedFlag
 * and printedTicketCount, and sends the ticket to printers found by a settings lookup, by the
 * place's own printer list or by Settings.AllOrderPrinterName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zennenex.POS.Model;
using log4net;
using Ralnozo;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.UtilityClasses;
using System.Data;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// isSeparated picks a ticket for drGiveFoodPlace alone versus one combined ticket over all
        /// items; drGiveFoodPlace is read only on the separated path. isEdited, together with a
        /// non-null previous dataset, switches item rows from a plain listing to a comparison with
        /// the previous version. The lists stay index-aligned: each name entry has matching
        /// quantity and flag entries, and on the comparison path a previous-quantity entry too. On
        /// the plain path the previous-quantity list stays empty.
        /// </summary>
        private void PrintStandardOrderNew(bool isSeparated, MultiFolderDataSet.GIVE_FOOD_PLACERow drGiveFoodPlace, bool isEdited)
        {
            PrintOrderUCNew printOrderUC = new PrintOrderUCNew();
            // Filled in lockstep below. A description row holds one wrapped slice of an item's
            // description, with quantity 0 and flag true, and sits right after its item row.
            ArrayList alWareNameList = new ArrayList();
            ArrayList alQuantityList = new ArrayList();
            // Holds each row's change against the previous version, e.g. previous 2 and current 5
            // gives 3. Only the comparison and removal code adds to it.
            ArrayList alQuantityList_Previous = new ArrayList();
            List<Boolean> isDescriptions = new List<bool>();

            // Colors are reversed only when the invoice's service kind matches a kind whose
            // reverse setting is on, e.g. a delivery invoice with
            // ReverseOrderPrintColorForDelivery set; every other case keeps normal colors.
            if ((Settings.ReverseOrderPrintColorForSaloon && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon) ||
                (Settings.ReverseOrderPrintColorForPackage && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging) ||
                (Settings.ReverseOrderPrintColorForDelivery && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
            {
                printOrderUC.NegativeColor = true;
            }
            // An explicit edit marks the ticket edited. A first print (print number 1) is also
            // marked edited when the previous version's first invoice row has a different service
            // kind from the current one.
            printOrderUC.SetIsEdited(isEdited ? OrderEditStatus.IsEdited : OrderEditStatus.FirstTime);
            if (!isEdited)
            {
                // All four conditions must hold: print number 1, a previous dataset, its first
                // invoice row, and a service kind that differs between the two.
                if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1 &&
                    MultiFolderDatasetPreviousVersion != null &&
                    MultiFolderDatasetPreviousVersion.FACTURE[0] != null &&
                   MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_SERVICE_KIND_IN != MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
                {
                    printOrderUC.SetIsEdited(OrderEditStatus.IsEdited);
                }
            }
            // Id, number and date come from the first invoice row; the date is passed through
            // DateTimeConverter.getJalaliDateStr before being set.
            printOrderUC.FactureId = MultiFolderDataset.FACTURE[0].FACTURE_ID;
            printOrderUC.FactureNumber = MultiFolderDataset.FACTURE[0].FactureNumber;
            // A print number above 1 puts a reprint header carrying that number, e.g. 3 gives a
            // header ending in "(3)". A null number, or a value of 1 or less, leaves the header
            // empty.
            if (!MultiFolderDataset.FACTURE[0].IsFACTURE_ORDER_PRINT_NO_INNull())
            {
                if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN > 1)
                {
                    printOrderUC.HeaderText = "چاپ مجدد (" + MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN + ")";
                }
                else
                {
                    printOrderUC.HeaderText = "";
                }
            }
            else
            {
                printOrderUC.HeaderText = "";
            }
            // The operator, service and output texts are taken from shared fields filled elsewhere
            // in this class, so stale values carry over if they were not refreshed before this
            // call.
            printOrderUC.CashierName = strFacUserName;
            printOrderUC.ServiceKind = strFacService;
            printOrderUC.FactureOutput = strFacOutput;
            printOrderUC.Date = DateTimeConverter.getJalaliDateStr(MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            // A stored delivery time wins on both paths. Without one, an edited order shows the
            // current clock time while a first print shows the invoice's own time. Both use
            // 24-hour HH:mm, e.g. 14:05.
            if (isEdited)
            {
                if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                    printOrderUC.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                else
                    printOrderUC.Time = DateTime.Now.ToString("HH:mm");
            }
            else
            {
                if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                    printOrderUC.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                else
                    printOrderUC.Time = MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.ToString("HH:mm");
            }

            // The member name, optionally followed by " - " and the address when MustPrintAddress
            // is on, appears only when PrintMemberNameOnOrder is on; otherwise an empty name is
            // set.
            if (Settings.PrintMemberNameOnOrder)
            {
                if (Settings.MustPrintAddress)
                {
                    printOrderUC.MemberName = strFacMemberName + " - " + strFacMemberAddr;
                }
                else
                {
                    printOrderUC.MemberName = strFacMemberName;
                }
            }
            else
            {
                printOrderUC.MemberName = "";
            }
            // strKitDescription is set unchanged before the paths split, so it is also present on
            // a cancellation notice.
            printOrderUC.Description = strKitDescription;

            // Separated path: the ticket holds only items whose ware belongs to drGiveFoodPlace.
            // Items whose ware has no place are skipped entirely, both for the listing and for the
            // place collection below.
            if (isSeparated)
            {
                // Distinct places of all placed items on the invoice, whichever place is printing.
                // It feeds the mixed-ticket label that names the other places.
                List<MultiFolderDataSet.GIVE_FOOD_PLACERow> al = new List<MultiFolderDataSet.GIVE_FOOD_PLACERow>();
                foreach (MultiFolderDataSet.FACTURE_CONTAINERRow dr in MultiFolderDataset.FACTURE_CONTAINER)
                {
                    if (!dr.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                    {
                        if (!al.Contains(dr.WARERow.GIVE_FOOD_PLACERow))
                            al.Add(dr.WARERow.GIVE_FOOD_PLACERow);

                        // Only items of the place being printed add rows; items of other places
                        // only contribute to the place collection above.
                        if (dr.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            // Plain listing for a first print, or when no previous version exists
                            // to compare against. Each item gives its name trimmed to 24
                            // characters, its current quantity, and then any description rows.
                            if (!isEdited || MultiFolderDatasetPreviousVersion == null)
                            {
                                alWareNameList.Add(StringUtility.TrimLongStringLenght(dr.WARERow.WARE_NAME_VC, 24));
                                alQuantityList.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                {
                                    // The description is cut into 35-character slices. The loop
                                    // runs Length/35 + 1 times and the last pass takes whatever
                                    // remains. For an 80-character description, 80/35 = 2, so
                                    // passes 0 and 1 take characters 0–34 and 35–69 and pass 2
                                    // takes 70–79, giving three description rows.
                                    int charNo = 0;
                                    string strDes = "";
                                    for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                    {
                                        // Last pass, when j equals Length/35: it copies from
                                        // charNo to the end rather than a full 35 characters, so
                                        // the final slice may be shorter.
                                        if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                        {
                                            for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        else
                                        {
                                            // Earlier passes copy exactly 35 characters and stay
                                            // in range, because charNo + 35 = 35(j+1) ≤
                                            // 35·(Length/35) ≤ Length for every pass before the
                                            // last.
                                            for (int k = charNo; k < (charNo + 35); k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        charNo += 35;
                                        // Each slice becomes its own row, with quantity 0 and flag
                                        // true, so the name, quantity and flag lists keep the same
                                        // length.
                                        alWareNameList.Add(strDes);
                                        alQuantityList.Add(0);
                                        isDescriptions.Add(true);
                                        strDes = "";
                                    }
                                }
                            }
                            else
                            {
                                // Comparison path: the item is unchanged only when the previous
                                // version has a row with the same ware id and description, and the
                                // first such row has an equal quantity. Any other case, including
                                // a ware new to the order, counts as changed.
                                bool isChanged = true;

                                MultiFolderDataSet.FACTURE_CONTAINERRow[] dra = null;
                                // A null or empty description matches previous rows whose
                                // description is null or empty. The null check comes first,
                                // because typed-row properties throw when read on a null column.
                                if (dr.IsALL_DESCRIPTIONS_VCNull())
                                {
                                    dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')"));
                                }
                                else if (String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                {
                                    dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')"));
                                }
                                else
                                {
                                    // A non-empty description must match exactly; each single
                                    // quote is doubled so it stays inside the quoted literal of
                                    // the DataTable filter expression. Because the description is
                                    // part of the key, changing only an item's description makes
                                    // its new row count as changed here and its old row show as
                                    // removed in the second loop.
                                    dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = '" + dr.ALL_DESCRIPTIONS_VC.Replace("'", "''") + "'"));
                                }
                                if (dra != null && dra.Length > 0)
                                {
                                    // Only the first matching previous row is compared; further
                                    // previous rows with the same ware and description are not
                                    // looked at.
                                    if (dra[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == dr.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                    {
                                        isChanged = false;
                                    }
                                }
                                // Changed rows get a "** " prefix, which counts toward the
                                // 24-character trim. The previous-quantity entry is the full
                                // current quantity when no previous row matched (a new item of 4
                                // gives 4). Otherwise it is current minus the first match, e.g. 5
                                // − 2 = 3.
                                if (isChanged)
                                {
                                    alWareNameList.Add(StringUtility.TrimLongStringLenght("** " + dr.WARERow.WARE_NAME_VC, 24));
                                    alQuantityList.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    isDescriptions.Add(false);
                                    if (dra.Length == 0)
                                    {
                                        alQuantityList_Previous.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    }
                                    else
                                    {
                                        alQuantityList_Previous.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC - dra[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    }
                                    if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                    {
                                        int charNo = 0;
                                        string strDes = "";
                                        for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                        {
                                            if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                            {
                                                for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                    strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                            }
                                            else
                                            {
                                                for (int k = charNo; k < (charNo + 35); k++)
                                                    strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                            }
                                            charNo += 35;
                                            alWareNameList.Add(strDes);
                                            alQuantityList.Add(0);
                                            // Description rows on the comparison path also add 0
                                            // to the previous-quantity list, which keeps all four
                                            // lists the same length.
                                            alQuantityList_Previous.Add(0);
                                            isDescriptions.Add(true);
                                            strDes = "";
                                        }
                                    }
                                }
                                else if (!isChanged & !Settings.JustPrintChangesOnOrder && changedWareGiveFoodPlaceIds.Contains(dr.WARERow.GIVE_FOOD_PLACE_ID))
                                {
                                    alWareNameList.Add(StringUtility.TrimLongStringLenght(dr.WARERow.WARE_NAME_VC, 24));
                                    alQuantityList.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    isDescriptions.Add(false);
                                    // An unchanged item always had a match with an equal quantity,
                                    // so the difference stored here works out to 0, e.g. 3 − 3.
                                    if (dra.Length == 0)
                                    {
                                        alQuantityList_Previous.Add(0);
                                    }
                                    else
                                    {
                                        alQuantityList_Previous.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC - dra[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                    }
                                    if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                    {
                                        int charNo = 0;
                                        string strDes = "";
                                        for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                        {
                                            if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                            {
                                                for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                    strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                            }
                                            else
                                            {
                                                for (int k = charNo; k < (charNo + 35); k++)
                                                    strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                            }
                                            charNo += 35;
                                            alWareNameList.Add(strDes);
                                            alQuantityList.Add(0);
                                            alQuantityList_Previous.Add(0);
                                            isDescriptions.Add(true);
                                            strDes = "";
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Second pass: previous-version rows of this place that have no counterpart in the
                // current invoice are listed as removed. Rows are matched by ware id and
                // description, as in the first loop.
                if (isEdited && MultiFolderDatasetPreviousVersion != null)
                {
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow dr in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                    {
                        // The place filter reads the ware row linked to the previous-version item,
                        // and items with no place are skipped as in the first loop.
                        if (!dr.WARERow.IsGIVE_FOOD_PLACE_IDNull() && dr.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            bool isChanged = true;

                            MultiFolderDataSet.FACTURE_CONTAINERRow[] dra = null;
                            if (dr.IsALL_DESCRIPTIONS_VCNull())
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')"));
                            }
                            else if (String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND (ALL_DESCRIPTIONS_VC IS NULL OR ALL_DESCRIPTIONS_VC = '')"));
                            }
                            else
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = '" + dr.ALL_DESCRIPTIONS_VC.Replace("'", "''") + "'"));
                            }
                            // In this loop isChanged is set false when no current row matches, so
                            // false here means the item was removed. A current row with the same
                            // ware and description counts as still present whatever its quantity,
                            // because quantity changes were already listed by the first loop.
                            if (dra == null || dra.Length == 0)
                            {
                                isChanged = false;
                            }
                            if (!isChanged)
                            {
                                // A removed item gets the "** " prefix, "-" as its quantity and
                                // its negated previous quantity as its change, e.g. a removed 2
                                // gives −2. Its name is looked up by ware id in the current
                                // dataset's WARE table.
                                alWareNameList.Add(StringUtility.TrimLongStringLenght("** " + MultiFolderDataset.WARE.FindByWARE_ID(dr.WARE_ID).WARE_NAME_VC, 24));
                                alQuantityList.Add("-");
                                alQuantityList_Previous.Add(0 - dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                {
                                    int charNo = 0;
                                    string strDes = "";
                                    for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                    {
                                        if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                        {
                                            for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        else
                                        {
                                            for (int k = charNo; k < (charNo + 35); k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        charNo += 35;
                                        alWareNameList.Add(strDes);
                                        alQuantityList.Add(0);
                                        alQuantityList_Previous.Add(0);
                                        isDescriptions.Add(true);
                                        strDes = "";
                                    }
                                }
                            }
                        }
                    }
                }
                // A station with nothing to print gets no ticket and does not raise
                // printedTicketCount. This check runs before the cancellation branch, so a
                // cancelled order still needs at least one listed row at this station to print a
                // notice.
                if (alWareNameList.Count == 0)
                    return;



                // A cancelled order that reaches this point is counted as well, because the
                // increment comes before the cancellation branch.
                printedTicketCount++;
                // A cancelled invoice replaces every collected row, including changed and removed
                // markings, with a four-line notice. Each notice line has quantity text "0" and
                // flag false, and the previous-quantity list is left empty.
                if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                {
                    printOrderUC.IsFactureDeleted = true;
                    alWareNameList.Clear();
                    alQuantityList.Clear();
                    alQuantityList_Previous.Clear();
                    isDescriptions.Clear();
                    alWareNameList.Add("این سفارش ابطال");
                    alWareNameList.Add("شده است");
                    alWareNameList.Add("لطفا از صف سفارش ها");
                    alWareNameList.Add("خارج شود");
                    alQuantityList.Add("0");
                    alQuantityList.Add("0");
                    alQuantityList.Add("0");
                    alQuantityList.Add("0");
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                }
                // The lists are handed to the control only now, after the cancellation branch may
                // have rebuilt them.
                printOrderUC.IsDescriptions = isDescriptions;
                printOrderUC.WareNameList = alWareNameList;
                printOrderUC.QuantityList = alQuantityList;
                printOrderUC.QuantityListPrevious = alQuantityList_Previous;

                // When the invoice's items span more than one place, the label names the other
                // places. With places A, B and C, and B printing, the loop builds the prefix plus
                // "A - C - ". Dropping the last two characters and adding ")" leaves the prefix
                // plus "A - C )". With one place, or none, the label is empty.
                if (al.Count > 1)
                {
                    strFacMixedFlag = "فیش مختلط ( ";
                    for (int i = 0; i < al.Count; i++)
                    {
                        if (al[i].GIVE_FOOD_PLACE_ID != drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                            strFacMixedFlag += al[i].GIVE_FOOD_PLACE_NAME_VC + " - ";
                    }
                    strFacMixedFlag = strFacMixedFlag.Substring(0, strFacMixedFlag.Length - 2) + ")";
                }
                else
                {
                    strFacMixedFlag = "";
                }

                // strFacMixedFlag is a shared field, so each separated call overwrites the value
                // left by the previous place's ticket.
                printOrderUC.MixedFactorFlag = strFacMixedFlag;

                #region Print into Multiple Printers
                // The settings lookup is keyed by "Order" plus the service kind number, e.g.
                // service kind 2 gives "Order2". When it returns a collection, only those printers
                // are used; the place's own printers are used only when it returns null. A
                // non-null but empty collection therefore prints nothing on this path.
                DataRowCollection multiPrintersRowCollection = PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                if (multiPrintersRowCollection != null)
                {
                    foreach (DataRow row in multiPrintersRowCollection)
                    {
                        // Copies are interleaved by round: a Count of 2 with "P1;P2" prints P1,
                        // P2, P1, P2. Names are split on both commas and semicolons and trimmed
                        // before use.
                        for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                        {
                            // A failure on one printer shows a message and moves on to the next
                            // printer, so one bad printer entry does not stop the others.
                            string[] prName = row["PrinterName"].ToString().Split(new Char[] { ',', ';' });
                            foreach (string strPrName in prName)
                            {
                                try
                                {
                                    if (IsPrinterAvailable(strPrName.Trim()))
                                    {
                                        printOrderUC.PrintToPrinter(strPrName.Trim());
                                    }
                                    else
                                    {
                                        Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", strPrName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" 
                                            + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ", false, false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها", "نام چاپگرها را درست وارد نکرده اید" + ex.ToString(), false, false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Fallback to the printers set for this place, split on commas and semicolons.
                    // Here errors go to the log instead of a message box, and a missing printer's
                    // message names a different menu path than the settings-file pass.
                    string[] prName = GetPrinterNamesOfGiveFoodPlace(drGiveFoodPlace.GIVE_FOOD_PLACE_ID).Split(new Char[] { ',', ';' });
                    foreach (string strPrName in prName)
                    {
                        try
                        {
                            if (IsPrinterAvailable(strPrName))
                            {
                                printOrderUC.PrintToPrinter(strPrName.Trim());
                            }
                            else
                            {
                                Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", strPrName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" 
                                    + Environment.NewLine + "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید", false, false);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.LogError("PocketPCServer: Error when printing order \n" + ex.ToString());                            
                        }
                    }
                }
                #endregion
            }
            else
            {
                // On the combined ticket, cancellation is checked first, so a cancelled order
                // always prints the notice without building the item lists. As on the separated
                // path, isDescriptions is refilled here alongside the four notice rows.
                if (!MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                {
                    // Combined path: every item on the invoice is listed whatever its place,
                    // including items with no place, with the same plain and comparison rules as
                    // the separated path.
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow dr in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (!isEdited || MultiFolderDatasetPreviousVersion == null)
                        {
                            // Same plain listing as the separated path: trimmed name, current
                            // quantity, then 35-character description slices.
                            alWareNameList.Add(StringUtility.TrimLongStringLenght(dr.WARERow.WARE_NAME_VC, 24));
                            alQuantityList.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                            isDescriptions.Add(false);
                            if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                            {
                                int charNo = 0;
                                string strDes = "";
                                for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                {
                                    if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                    {
                                        for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                            strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                    }
                                    else
                                    {
                                        for (int k = charNo; k < (charNo + 35); k++)
                                            strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                    }
                                    charNo += 35;
                                    alWareNameList.Add(strDes);
                                    alQuantityList.Add(0);
                                    isDescriptions.Add(true);
                                    strDes = "";
                                }
                            }
                        }
                        else
                        {
                            bool isChanged = true;

                            MultiFolderDataSet.FACTURE_CONTAINERRow[] dra = null;
                            if (dr.IsALL_DESCRIPTIONS_VCNull())
                            {
                                // Here a null or empty current description matches only previous
                                // rows whose description equals the empty string, since this
                                // filter has no IS NULL clause.
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = ''"));
                            }
                            else if (String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = ''"));
                            }
                            else
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = '" + dr.ALL_DESCRIPTIONS_VC.Replace("'", "''") + "'"));
                            }
                            if (dra != null && dra.Length > 0)
                            {
                                if (dra[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == dr.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                {
                                    isChanged = false;
                                }
                            }
                            // The marking and previous-quantity rules are the same as on the
                            // separated path: "** " prefix, full quantity for a new line,
                            // otherwise the difference from the first match.
                            if (isChanged)
                            {
                                alWareNameList.Add(StringUtility.TrimLongStringLenght("** " + dr.WARERow.WARE_NAME_VC, 24));
                                alQuantityList.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                if (dra.Length == 0)
                                {
                                    alQuantityList_Previous.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }
                                else
                                {
                                    alQuantityList_Previous.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC - dra[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }
                                if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                {
                                    int charNo = 0;
                                    string strDes = "";
                                    for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                    {
                                        if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                        {
                                            for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        else
                                        {
                                            for (int k = charNo; k < (charNo + 35); k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        charNo += 35;
                                        alWareNameList.Add(strDes);
                                        alQuantityList.Add(0);
                                        alQuantityList_Previous.Add(0);
                                        isDescriptions.Add(true);
                                        strDes = "";
                                    }
                                }
                            }
                            else if (isChanged == false & !Settings.JustPrintChangesOnOrder)
                            {
                                alWareNameList.Add(StringUtility.TrimLongStringLenght(dr.WARERow.WARE_NAME_VC, 24));
                                alQuantityList.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                if (dra.Length == 0)
                                {
                                    alQuantityList_Previous.Add(0);
                                }
                                else
                                {
                                    alQuantityList_Previous.Add(dr.FACTURE_CONTAINER_WARE_QUANTITY_VC - dra[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }
                                if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                {
                                    int charNo = 0;
                                    string strDes = "";
                                    for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                    {
                                        if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                        {
                                            for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        else
                                        {
                                            for (int k = charNo; k < (charNo + 35); k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        charNo += 35;
                                        alWareNameList.Add(strDes);
                                        alQuantityList.Add(0);
                                        alQuantityList_Previous.Add(0);
                                        isDescriptions.Add(true);
                                        strDes = "";
                                    }
                                }
                            }
                        }
                    }

                    // Removed-item pass over every previous row, with no place filter. It uses the
                    // same empty-string description match as the first loop and lists a row when
                    // no current row matches.
                    if (isEdited && MultiFolderDatasetPreviousVersion != null)
                    {
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow dr in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                        {
                            bool isChanged = true;

                            MultiFolderDataSet.FACTURE_CONTAINERRow[] dra = null;
                            if (dr.IsALL_DESCRIPTIONS_VCNull())
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = ''"));
                            }
                            else if (String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = ''"));
                            }
                            else
                            {
                                dra = (MultiFolderDataSet.FACTURE_CONTAINERRow[])(MultiFolderDataset.FACTURE_CONTAINER.Select("WARE_ID = " + dr.WARE_ID.ToString() + " AND ALL_DESCRIPTIONS_VC = '" + dr.ALL_DESCRIPTIONS_VC.Replace("'", "''") + "'"));
                            }
                            if (dra == null || dra.Length == 0)
                            {
                                isChanged = false;
                            }
                            if (isChanged == false)
                            {
                                // As on the separated path: prefix, "-" quantity, negated previous
                                // quantity, and a name from the current WARE table.
                                alWareNameList.Add(StringUtility.TrimLongStringLenght("** " + MultiFolderDataset.WARE.FindByWARE_ID(dr.WARE_ID).WARE_NAME_VC, 24));
                                alQuantityList.Add("-");
                                alQuantityList_Previous.Add(0 - dr.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);
                                if (!dr.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                                {
                                    int charNo = 0;
                                    string strDes = "";
                                    for (int j = 0; j < (dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1); j++)
                                    {
                                        if ((dr.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1) == j)
                                        {
                                            for (int k = charNo; k < dr.ALL_DESCRIPTIONS_VC.Length; k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        else
                                        {
                                            for (int k = charNo; k < (charNo + 35); k++)
                                                strDes += dr.ALL_DESCRIPTIONS_VC[k];
                                        }
                                        charNo += 35;
                                        alWareNameList.Add(strDes);
                                        alQuantityList.Add(0);
                                        alQuantityList_Previous.Add(0);
                                        isDescriptions.Add(true);
                                        strDes = "";
                                    }
                                }
                            }
                        }
                    }
                    // An edited order with nothing to list prints no combined ticket. For example,
                    // with JustPrintChangesOnOrder on, no quantity changed and nothing removed,
                    // both loops add no rows.
                    if (alWareNameList.Count == 0)
                        return;

                    // On this path only a non-cancelled order is counted; the cancellation branch
                    // prints without adding to printedTicketCount.
                    printedTicketCount++;
                }
                else
                {
                    // The flags are added before the names here, but every list still ends with
                    // four entries, apart from the previous-quantity list, which stays empty.
                    printOrderUC.IsFactureDeleted = true;
                    alWareNameList.Clear();
                    alQuantityList.Clear();
                    alQuantityList_Previous.Clear();
                    isDescriptions.Clear();
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);
                    isDescriptions.Add(false);

                    alWareNameList.Add("این سفارش ابطال");
                    alWareNameList.Add("شده است");
                    alWareNameList.Add("لطفا از صف سفارش ها");
                    alWareNameList.Add("خارج شود");
                    alQuantityList.Add("0");
                    alQuantityList.Add("0");
                    alQuantityList.Add("0");
                    alQuantityList.Add("0");
                }
                // Set after either branch, so the control gets the notice rows when the invoice is
                // cancelled.
                printOrderUC.IsDescriptions = isDescriptions;
                printOrderUC.WareNameList = alWareNameList;
                printOrderUC.QuantityList = alQuantityList;
                printOrderUC.QuantityListPrevious = alQuantityList_Previous;

                // Inside this branch isSeparated is false, so the combined-ticket label is always
                // the one set, and the shared strFacMixedFlag field is left untouched.
                if (!isSeparated)
                    printOrderUC.MixedFactorFlag = "فیش یکپارچه";
                else
                    printOrderUC.MixedFactorFlag = "";

                // The combined ticket first goes to every name in AllOrderPrinterName and then
                // also to the settings-file printers below, so a printer listed in both places
                // receives it twice.
                if (!String.IsNullOrEmpty(Settings.AllOrderPrinterName))
                {
                    string[] prName = Settings.AllOrderPrinterName.Split(new Char[] { ',', ';' });
                    foreach (string strPrName in prName)
                    {
                        try
                        {
                            if (IsPrinterAvailable(strPrName.Trim()))
                            {
                                printOrderUC.PrintToPrinter(strPrName.Trim());
                            }
                            else
                            {
                                Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", strPrName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" 
                                    + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ", false, false);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors on the AllOrderPrinterName pass are only logged, while errors
                            // on the settings-file pass below show a message box with the
                            // exception text.
                            Logging.LogError("PrintController: Error when printing order \n" + ex.ToString());
                        }
                    }
                }
                #region Print into Multiple Printers
                // This path has no place fallback: a null or empty settings collection ends the
                // method once the AllOrderPrinterName pass is done.
                DataRowCollection multiPrintersRowCollection = PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                if (multiPrintersRowCollection == null)
                    return;
                if (multiPrintersRowCollection.Count == 0)
                    return;
                {
                    foreach (DataRow row in multiPrintersRowCollection)
                    {
                        // Count copies per settings row, interleaved over that row's comma- or
                        // semicolon-separated printer names, as on the separated path.
                        for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                        {
                            string[] prName = row["PrinterName"].ToString().Split(new Char[] { ',', ';' });
                            foreach (string strPrName in prName)
                            {
                                try
                                {
                                    if (IsPrinterAvailable(strPrName.Trim()))
                                    {
                                        printOrderUC.PrintToPrinter(strPrName.Trim());
                                    }
                                    else
                                    {
                                        Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", strPrName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" 
                                            + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ", false, false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها", "نام چاپگرها را درست وارد نکرده اید" + ex.ToString(), false, false);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }
    }
}
