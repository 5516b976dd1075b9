/*
 * Prints an order slip for a mixed order to the printers listed in the mixed-order print setting,
 * taking the entries one after another. For each entry it parses the place ids and the group and
 * output filters, checks whether the order's service and output kinds fall under that printer,
 * then fills a new PrintOrderUCNew with header fields and parallel row lists built from the
 * order's container rows whose ware belongs to one of those places. On an edit it compares the
 * current dataset with MultiFolderDatasetPreviousVersion, marking added or changed wares and then
 * listing removed ones; a first print lists the wares as they are. A cancelled order replaces the
 * rows with a fixed notice, and a printer with no rows gets nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.UtilityClasses;
using Zennenex.Utility.RalnozoMessageBox;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// Reads all order data from MultiFolderDataset.FACTURE[0], so the order's header row must
        /// be loaded before the call. When isEdited is true, MultiFolderDatasetPreviousVersion must
        /// hold the earlier version, because the first edited pass selects from it directly. The
        /// strFac* fields and strKitDescription must also be filled beforehand, since they are
        /// copied straight into the report.
        /// </summary>
        private void PrintStandardMixedOrderNew(bool isEdited)
        {
            // The setting holds ';'-separated entries of the form name:options. Example:
            // "Kitchen1: 3,5-6-2;Bar: 7-0" yields two printers, handled in that order.
            string[] printerSettings = Settings.MixedOrderPrint.Split(';');

            foreach (var item in printerSettings)
            {
                string[] settingParts = item.Split(':');
                if (settingParts.Length != 2)
                {
                    // A malformed entry (no ':' or more than one) ends the whole method, not just
                    // this entry: printers listed earlier have already printed and later ones get
                    // nothing. A trailing ';' gives an empty last entry, which ends the method
                    // only after the real entries are done.
                    return;
                }
                string printerName = settingParts[0].Trim();
                // The part after ':' splits into '-' pieces, and a missing group or kind piece is
                // taken as empty. Example: "Kitchen1: 3,5-6-2" gives ids "3,5", group "6" and kind
                // "2".
                string[] options = settingParts[1].Trim().Split('-');
                string ids = options[0];
                string printKind = options.Length > 1 ? options[1] : "";
                string outputKind = options.Length > 2 ? options[2] : "";
                string[] placeTexts = ids.Split(',');
                if (placeTexts.Length == 0)
                {
                    return;
                }

                int[] placeIds = new int[placeTexts.Length];


                for (int i = 0; i < placeTexts.Length; i++)
                {
                    try
                    {
                        // A piece that does not parse as an integer is swallowed and leaves its
                        // slot at the default 0. So "3,x" or "3," gives ids {3, 0}, and wares
                        // whose place is 0 then also match this printer.
                        placeIds[i] = int.Parse(placeTexts[i].Trim());
                    }
                    catch (Exception)
                    {
                    }
                }


                // serviceMatches decides whether this printer takes the order's service kind
                // (FACTURE_SERVICE_KIND_IN 0, 1 or 2). Groups "0", "1" and "2" accept only that
                // kind. "3" accepts 0 or 1, "4" accepts 0 or 2, and "5" accepts 1 or 2. "6" and
                // "7" accept every kind. Any other group value prints nothing for this printer.
                bool serviceMatches = false;
                if (printKind == "6" || printKind == "7")
                {
                    serviceMatches = true;
                }
                else if (printKind == "5" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
                {
                    serviceMatches = true;
                }
                else if (printKind == "4" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
                {
                    serviceMatches = true;
                }
                else if (printKind == "3" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon || MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging))
                {
                    serviceMatches = true;
                }
                else if (printKind == "2" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
                {
                    serviceMatches = true;
                }
                else if (printKind == "1" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging))
                {
                    serviceMatches = true;
                }
                else if (printKind == "0" && (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon))
                {
                    serviceMatches = true;
                }
                // outputMatches adds a second filter, only for groups 0, 3, 4 and 6 and only when
                // a third option piece is given: a Saloon order whose output kind id differs from
                // that piece is dropped. Orders of other service kinds, and groups 1, 2, 5 and 7,
                // are not filtered by output. Example: "K: 1-0-4" prints a Saloon order only when
                // its output kind id is 4.
                bool outputMatches = true;
                if (printKind == "0" || printKind == "3" || printKind == "4" || printKind == "6")
                {
                    if (!string.IsNullOrEmpty(outputKind))
                    {
                        try
                        {
                            // The && short-circuits, so the output row and the conversion are only
                            // touched for Saloon orders; a non-numeric piece therefore matters
                            // only for those.
                            if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon && MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID != Convert.ToInt32(outputKind))
                            {
                                outputMatches = false;
                            }
                        }
                        catch
                        {
                            // Any exception here, such as a non-numeric output piece, drops the
                            // order for this printer instead of stopping the whole run.
                            outputMatches = false;
                        }
                    }
                }


                // A new report object per printer entry, so the header and row lists never carry
                // over from one printer to the next.
                PrintOrderUCNew poUCNew = new PrintOrderUCNew();


                // wareNames (text), quantities (quantity), quantityDifferences (change against the
                // previous version) and isDescriptions (is-description flag) are parallel lists. Every
                // branch that adds to one must add to the others so the report rows stay aligned.
                // The unedited branch does not fill quantityDifferences.
                ArrayList wareNames = new ArrayList();
                ArrayList quantities = new ArrayList();
                ArrayList quantityDifferences = new ArrayList();
                List<bool> isDescriptions = new List<bool>();
                // The edit status tells the report whether this is a first print or a print of a
                // changed order; it follows the same isEdited flag that picks the branch below.
                poUCNew.SetIsEdited(isEdited ? OrderEditStatus.IsEdited : OrderEditStatus.FirstTime);
                poUCNew.FactureId = MultiFolderDataset.FACTURE[0].FACTURE_ID;
                poUCNew.FactureNumber = MultiFolderDataset.FACTURE[0].FactureNumber;
                if (!MultiFolderDataset.FACTURE[0].IsFACTURE_ORDER_PRINT_NO_INNull())
                {
                    // A print count above 1 puts a fixed label followed by the count in
                    // parentheses into the header, e.g. count 3 adds "(3)"; a count of 0 or 1, or
                    // no count at all, leaves the header empty.
                    if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN > 1)
                    {
                        poUCNew.HeaderText = "چاپ مجدد ("
                            + MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN + ")";
                    }
                    else
                    {
                        poUCNew.HeaderText = "";
                    }
                }
                else
                {
                    poUCNew.HeaderText = "";
                }
                poUCNew.CashierName = strFacUserName;
                poUCNew.ServiceKind = strFacService;
                poUCNew.FactureOutput = strFacOutput;
                poUCNew.Date = DateTimeConverter.getJalaliDateStr(MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
                // The time line prefers the delivery time; without one, an edited order shows the
                // current clock time, while a first print shows the order's own timestamp.
                if (isEdited)
                {
                    if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                    {
                        poUCNew.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                    }
                    else
                    {
                        poUCNew.Time = DateTime.Now.ToString("HH:mm");
                    }
                }
                else
                {
                    if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                    {
                        poUCNew.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                    }
                    else
                    {
                        poUCNew.Time = MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.ToString("HH:mm");
                    }
                }
                // The member name appears only when PrintMemberNameOnOrder is set, with the
                // address appended directly, with no separator, when MustPrintAddress is also set.
                if (Settings.PrintMemberNameOnOrder)
                {
                    if (Settings.MustPrintAddress)
                    {
                        poUCNew.MemberName = strFacMemberName + strFacMemberAddr;
                    }
                    else
                    {
                        poUCNew.MemberName = strFacMemberName;
                    }
                }
                else
                {
                    poUCNew.MemberName = "";
                }
                poUCNew.Description = strKitDescription;
                // The fixed flag text marks the slip as a mixed order.
                poUCNew.MixedFactorFlag = "فیش ترکیبی";

                if (isEdited)
                {
                    bool[] printed = new bool[placeIds.Length];
                    bool flagprinted = true;
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow Fc in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (Fc.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                        {
                            continue;
                        }
                        for (int i = 0; i < placeIds.Length; i++)
                        {
                            if (placeIds[i] == Fc.WARERow.GIVE_FOOD_PLACE_ID)
                            {
                                printed[i] = true;
                            }
                            else
                            {
                                flagprinted = false;
                            }
                        }
                    }

                    // First edited pass: walks the current rows of this printer's places and
                    // compares each with the previous version to find added or changed wares. When
                    // the service or output filter failed, every row is skipped, the lists stay
                    // empty and nothing prints for this printer.
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow Fc in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (!Fc.WARERow.IsGIVE_FOOD_PLACE_IDNull() && placeIds.Contains(Fc.WARERow.GIVE_FOOD_PLACE_ID))
                        {
                            if (serviceMatches)
                            {
                                if (outputMatches)
                                {
                                    bool foundChange = true;
                                    MultiFolderDataSet.FACTURE_CONTAINERRow[] rows = null;
                                    // A row is matched to the previous version by ware id plus
                                    // description text, with null and empty descriptions both
                                    // searched as ''. So the same ware entered twice with
                                    // different notes is compared as two separate lines.
                                    if (Fc.IsALL_DESCRIPTIONS_VCNull())
                                    {
                                        rows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", Fc.WARE_ID));
                                    }
                                    else if (string.IsNullOrEmpty(Fc.ALL_DESCRIPTIONS_VC))
                                    {
                                        rows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", Fc.WARE_ID));
                                    }
                                    else
                                    {
                                        // Single quotes are doubled so the description can sit
                                        // inside a quoted literal of the DataTable filter
                                        // expression; a note it's becomes 'it''s'.
                                        rows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", Fc.WARE_ID, Fc.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                                    }
                                    if (rows != null && rows.Length != 0)
                                    {
                                        // Only the first matching previous row is compared. Equal
                                        // quantities mean unchanged; no match at all counts as a
                                        // change, that is, a newly added ware.
                                        if (rows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                        {
                                            foundChange = false;
                                        }
                                    }
                                    if (foundChange)
                                    {
                                        {
                                            // Changed or new wares get the "** " prefix so they
                                            // stand out on the slip.
                                            wareNames.Add("** " + Fc.WARERow.WARE_NAME_VC);
                                            quantities.Add(Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                            isDescriptions.Add(false);
                                            // The difference is the full quantity for a new ware,
                                            // otherwise current minus previous. Example: previous
                                            // 2, now 5 gives 3; now 1 gives -1; a new ware of 4
                                            // gives 4.
                                            if (rows.Length == 0)
                                            {
                                                quantityDifferences.Add(Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                            }
                                            else
                                            {
                                                quantityDifferences.Add(Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC - rows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                            }

                                            if (!Fc.IsALL_DESCRIPTIONS_VCNull())
                                            {
                                                if (!string.IsNullOrEmpty(Fc.ALL_DESCRIPTIONS_VC))
                                                {
                                                    // Descriptions are cut into rows of 35 characters,
                                                    // Length/35+1 of them, the last taking whatever
                                                    // remains. Example: 80 characters give 80/35+1 = 3
                                                    // rows of 35, 35 and 10; 70 characters also give 3
                                                    // rows, the last one empty. Each row goes in with
                                                    // quantity 0, difference 0 and the description flag
                                                    // set, keeping the four lists aligned.
                                                    int charAllow = 0;
                                                    string allowString = "";
                                                    for (int j = 0; j < Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1; j++)
                                                    {
                                                        if (Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == j)
                                                        {
                                                            for (int i = charAllow; i < Fc.ALL_DESCRIPTIONS_VC.Length; i++)
                                                            {
                                                                allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                            }
                                                        }
                                                        else
                                                        {
                                                            for (int i = charAllow; i < charAllow + 35; i++)
                                                            {
                                                                allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                            }
                                                        }
                                                        charAllow = charAllow + 35;
                                                        wareNames.Add(allowString);
                                                        quantities.Add(0);
                                                        quantityDifferences.Add(0);
                                                        isDescriptions.Add(true);
                                                        allowString = "";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (!foundChange && !Settings.JustPrintChangesOnOrder)
                                    {
                                        // An unchanged ware is listed without the marker, and only
                                        // when JustPrintChangesOnOrder is off; with it on, the
                                        // slip shows changes only.
                                        wareNames.Add(Fc.WARERow.WARE_NAME_VC);
                                        quantities.Add(Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                        isDescriptions.Add(false);
                                        // In this branch a previous row matched with the same
                                        // quantity, so the difference comes out 0.
                                        if (rows.Length == 0)
                                        {
                                            quantityDifferences.Add(0);
                                        }
                                        else
                                        {
                                            quantityDifferences.Add(Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC - rows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                        }

                                        if (!Fc.IsALL_DESCRIPTIONS_VCNull())
                                        {
                                            if (!string.IsNullOrEmpty(Fc.ALL_DESCRIPTIONS_VC))
                                            {
                                                // Same 35-character description split as above, so
                                                // unchanged wares keep their notes beneath them.
                                                int charAllow = 0;
                                                string allowString = "";
                                                for (int j = 0; j < Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1; j++)
                                                {
                                                    if (Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == j)
                                                    {
                                                        for (int i = charAllow; i < Fc.ALL_DESCRIPTIONS_VC.Length; i++)
                                                        {
                                                            allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = charAllow; i < charAllow + 35; i++)
                                                        {
                                                            allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                        }
                                                    }
                                                    charAllow = charAllow + 35;
                                                    wareNames.Add(allowString);
                                                    quantities.Add(0);
                                                    quantityDifferences.Add(0);
                                                    isDescriptions.Add(true);
                                                    allowString = "";
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    // Second edited pass, in the reverse direction: walks the previous version's
                    // rows for this printer's places and lists those with no match in the current
                    // order, that is, wares removed since the last print. It runs after the first
                    // pass, so removed wares appear below the added and changed ones.
                    if (isEdited && MultiFolderDatasetPreviousVersion != null)
                    {
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow Fc in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                        {
                            if (!Fc.WARERow.IsGIVE_FOOD_PLACE_IDNull() && placeIds.Contains(Fc.WARERow.GIVE_FOOD_PLACE_ID))
                            {
                                if (serviceMatches)
                                {
                                    if (outputMatches)
                                    {
                                        bool foundChange = true;
                                        MultiFolderDataSet.FACTURE_CONTAINERRow[] rows = null;

                                        if (Fc.IsALL_DESCRIPTIONS_VCNull())
                                        {
                                            // Same ware-plus-description key as in the first pass,
                                            // now looked up in the current dataset.
                                            rows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", Fc.WARE_ID));
                                        }
                                        else if (string.IsNullOrEmpty(Fc.ALL_DESCRIPTIONS_VC))
                                        {
                                            rows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", Fc.WARE_ID));
                                        }
                                        else
                                        {
                                            rows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", Fc.WARE_ID, Fc.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                                        }
                                        // Here foundChange false means no current row matches, so
                                        // the ware was removed; a match means it is still present
                                        // and was already handled by the first pass.
                                        if (rows == null || rows.Length == 0)
                                        {
                                            foundChange = false;
                                        }
                                        if (!foundChange)
                                        {
                                            // The name is taken from the current dataset's WARE
                                            // table by id. The quantity column shows "-" and the
                                            // difference is the negated old quantity. Example: a
                                            // removed line of 3 gives "-" and -3.
                                            wareNames.Add("** " + MultiFolderDataset.WARE.FindByWARE_ID(Fc.WARE_ID).WARE_NAME_VC);
                                            quantities.Add("-");
                                            quantityDifferences.Add(0 - Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                            isDescriptions.Add(false);

                                            if (!Fc.IsALL_DESCRIPTIONS_VCNull())
                                            {
                                                if (!string.IsNullOrEmpty(Fc.ALL_DESCRIPTIONS_VC))
                                                {
                                                    // The removed ware's notes are split into
                                                    // 35-character rows in the same way.
                                                    int charAllow = 0;
                                                    string allowString = "";
                                                    for (int j = 0; j < Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1; j++)
                                                    {
                                                        if (Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == j)
                                                        {
                                                            for (int i = charAllow; i < Fc.ALL_DESCRIPTIONS_VC.Length; i++)
                                                            {
                                                                allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                            }
                                                        }
                                                        else
                                                        {
                                                            for (int i = charAllow; i < charAllow + 35; i++)
                                                            {
                                                                allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                            }
                                                        }
                                                        charAllow = charAllow + 35;
                                                        wareNames.Add(allowString);
                                                        quantities.Add(0);
                                                        quantityDifferences.Add(0);
                                                        isDescriptions.Add(true);
                                                        allowString = "";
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
                    bool[] printed = new bool[placeIds.Length];
                    bool flagprinted = true;
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow Fc in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        for (int i = 0; i < placeIds.Length; i++)
                        {
                            if (placeIds[i] == Fc.WARERow.GIVE_FOOD_PLACE_ID)
                            {
                                printed[i] = true;
                            }
                            else
                            {
                                flagprinted = false;
                            }
                        }
                    }
                    // First-print pass: lists the current rows of this printer's places in table
                    // order, without comparing them to anything.
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow Fc in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        // Wares with no GIVE_FOOD_PLACE_ID are skipped, as in the edited branch.
                        if (!Fc.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                        {
                            if (placeIds.Contains(Fc.WARERow.GIVE_FOOD_PLACE_ID))
                            {
                                if (serviceMatches)
                                {
                                    if (outputMatches)
                                    {
                                        // No "** " marker on a first print.
                                        wareNames.Add(Fc.WARERow.WARE_NAME_VC);
                                        quantities.Add(Fc.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                        isDescriptions.Add(false);
                                        if (!Fc.IsALL_DESCRIPTIONS_VCNull())
                                        {
                                            if (!string.IsNullOrEmpty(Fc.ALL_DESCRIPTIONS_VC))
                                            {
                                                // Description rows are split at 35 characters as in
                                                // the edited passes, with quantity 0 and the
                                                // description flag set.
                                                int charAllow = 0;
                                                string allowString = "";
                                                for (int j = 0; j < Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1; j++)
                                                {
                                                    if (Fc.ALL_DESCRIPTIONS_VC.Length / 35 + 1 - 1 == j)
                                                    {
                                                        for (int i = charAllow; i < Fc.ALL_DESCRIPTIONS_VC.Length; i++)
                                                        {
                                                            allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = charAllow; i < charAllow + 35; i++)
                                                        {
                                                            allowString = allowString + Fc.ALL_DESCRIPTIONS_VC[i];
                                                        }
                                                    }
                                                    charAllow = charAllow + 35;
                                                    wareNames.Add(allowString);
                                                    quantities.Add(0);
                                                    isDescriptions.Add(true);
                                                    allowString = "";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Nothing is printed for a printer whose places and filters matched no ware, even
                // for a cancelled order; the cancel notice below replaces rows only when there
                // were some.
                if (wareNames.Count != 0)
                {
                    // When FACTURE_ACCOUNTING_KIND_IN is set, the order counts as cancelled: the
                    // report is flagged as deleted and all rows are replaced by a fixed four-line
                    // notice.
                    if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                    {
                        poUCNew.IsFactureDeleted = true;
                        wareNames.Clear();
                        quantities.Clear();
                        quantityDifferences.Clear();
                        isDescriptions.Clear();
                        wareNames.Add("این سفارش ابطال");
                        wareNames.Add("شده است");
                        wareNames.Add("لطفا از صف سفارش ها");
                        wareNames.Add("خارج شود");
                        // The notice rows carry the string "0" as quantity and are not
                        // descriptions; quantityDifferences stays empty after the Clear.
                        quantities.Add("0");
                        quantities.Add("0");
                        quantities.Add("0");
                        quantities.Add("0");
                        isDescriptions.Add(false);
                        isDescriptions.Add(false);
                        isDescriptions.Add(false);
                        isDescriptions.Add(false);
                    }
                    // The lists are handed over only now, after the possible cancel rewrite, so
                    // the report gets the final rows.
                    poUCNew.IsDescriptions = isDescriptions;
                    poUCNew.WareNameList = wareNames;
                    poUCNew.QuantityList = quantities;
                    poUCNew.QuantityListPrevious = quantityDifferences;
                    // A missing printer shows an error box naming it and the settings path where
                    // the name is set; the loop then goes on to the next printer entry.
                    if (IsPrinterAvailable(printerName.Trim()))
                    {
                        poUCNew.PrintToPrinter(printerName.Trim());
                    }
                    else
                    {
                        Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", "پرینتر " + printerName.Trim() + " پیدا نشد.", "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "تنظیمات ایستگاهی -> تب چاپگر -> چاپگر مختلط", false, false);
                    }                    
                }
            }
            return;
        }
    }
}
