/*
 * Prints a mixed order slip for each printer listed in Settings.MixedOrderPrint, taking the
 * facture and its item rows from MultiFolderDataset. For each configured entry it works out which
 * service kinds and output kind the printer accepts. It then collects the item rows whose ware
 * belongs to one of the entry's places and fills a PrintOrderUC with header fields and
 * index-aligned lists. For an edited order, rows are compared with
 * MultiFolderDatasetPreviousVersion so that changed, added and removed items are marked with "** "
 * and shown with old and new quantities. Entries that collect no lines print nothing.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using log4net;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.UtilityClasses;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows.Controls;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// isEdited chooses how the item list is built: false lists every matching current row,
        /// while true compares the current rows with MultiFolderDatasetPreviousVersion. It also
        /// sets the slip's edit status and changes which time is printed.
        /// </summary>
        private void PrintStandardMixedOrder(bool isEdited)
        {
            // Each ';'-separated entry has the form printer:places-printKind-outputKind. For
            // example "P1:3,5-0-2" prints wares of places 3 and 5 on printer P1 for service kind 0
            // with output kind 2. Each entry is handled on its own and produces at most one slip.
            foreach (string printerSetting in Settings.MixedOrderPrint.Split(';'))
            {
                string[] settingParts = printerSetting.Split(':');
                // An entry without exactly one ':' ends the whole method rather than skipping that
                // entry, so no later printer in the setting is printed. A trailing ';' yields an
                // empty entry with the same effect.
                if (settingParts.Length != 2)
                {
                    return;
                }

                string printerName = settingParts[0].Trim();
                // A missing print kind or output kind piece is taken as empty.
                string[] options = settingParts[1].Trim().Split('-');
                string placeList = options[0];
                string printKind = options.Length > 1 ? options[1] : "";
                string outputKind = options.Length > 2 ? options[2] : "";

                string[] placeTexts = placeList.Split(',');
                int[] placeIds = new int[placeTexts.Length];
                for (int i = 0; i < placeTexts.Length; i++)
                {
                    // The TryParse result is ignored, so a blank or non-numeric place text leaves
                    // 0 in its slot and then matches wares whose place id is 0.
                    int.TryParse(placeTexts[i].Trim(), out placeIds[i]);
                }

                // Only the first FACTURE row is used. Its service kind is compared as text against
                // the digits in the switch below.
                var facture = MultiFolderDataset.FACTURE[0];
                string serviceKind = facture.FACTURE_SERVICE_KIND_IN.ToString();

                bool serviceMatches;
                // Print kinds 0, 1 and 2 accept exactly that service kind. Kinds 3, 4 and 5 accept
                // a pair (0/1, 0/2 and 1/2), and kinds 6 and 7 accept every service kind. Any
                // other value, including an empty one, rejects every item, so the entry prints
                // nothing. For example, print kind "4" with service kind "1" gives false.
                switch (printKind)
                {
                    case "6":
                    case "7":
                        serviceMatches = true;
                        break;
                    case "5":
                        serviceMatches = serviceKind == "1" || serviceKind == "2";
                        break;
                    case "4":
                        serviceMatches = serviceKind == "0" || serviceKind == "2";
                        break;
                    case "3":
                        serviceMatches = serviceKind == "0" || serviceKind == "1";
                        break;
                    case "2":
                        serviceMatches = serviceKind == "2";
                        break;
                    case "1":
                        serviceMatches = serviceKind == "1";
                        break;
                    case "0":
                        serviceMatches = serviceKind == "0";
                        break;
                    default:
                        serviceMatches = false;
                        break;
                }

                bool outputMatches = true;
                // The output kind is checked only for print kinds that accept service kind 0 (0,
                // 3, 4 and 6) and only when an output kind was given. It can reject the facture
                // only when the facture's service kind is "0".
                if ((printKind == "0" || printKind == "3" || printKind == "4" || printKind == "6") && !string.IsNullOrEmpty(outputKind))
                {
                    // A non-numeric output kind, or any exception while reading the facture's
                    // output row, is treated as a mismatch. The entry then prints nothing instead
                    // of the exception ending the loop.
                    try
                    {
                        if (serviceKind == "0" && facture.FACTURE_OUTPUTRow.FACTURE_OUTPUT_KIND_ID != Convert.ToInt32(outputKind))
                        {
                            outputMatches = false;
                        }
                    }
                    catch
                    {
                        outputMatches = false;
                    }
                }

                PrintOrderUC orderPrint = new PrintOrderUC();
                // The lists are index-aligned. Each printed line adds one entry to wareNames,
                // quantities and isDescriptions, and in the edited branch to previousQuantities as
                // well.
                ArrayList wareNames = new ArrayList();
                ArrayList quantities = new ArrayList();
                ArrayList previousQuantities = new ArrayList();
                List<bool> isDescriptions = new List<bool>();

                orderPrint.SetIsEdited(isEdited ? OrderEditStatus.IsEdited : OrderEditStatus.FirstTime);
                orderPrint.FactureId = facture.FACTURE_ID;
                orderPrint.GuestCount = facture.FACTURE_GUEST_COUNT_IN.ToString();
                orderPrint.FactureNumber = facture.FactureNumber;
                // The header carrying the print number is set only when the stored print number is
                // above 1. A null or 1 leaves the header empty.
                if (!facture.IsFACTURE_ORDER_PRINT_NO_INNull() && facture.FACTURE_ORDER_PRINT_NO_IN > 1)
                {
                    orderPrint.HeaderText = "چاپ مجدد (" + facture.FACTURE_ORDER_PRINT_NO_IN.ToString() + ")";
                }
                else
                {
                    orderPrint.HeaderText = "";
                }
                orderPrint.CashierName = strFacUserName;
                orderPrint.ServiceKind = strFacService;
                orderPrint.FactureOutput = strFacOutput;
                orderPrint.Date = DateTimeConverter.getJalaliDateStr(facture.FACTURE_TIMEDATE_DT);

                // The printed time prefers the delivery time. Failing that, it uses the current
                // time for an edited order and otherwise the facture's own timestamp.
                if (!facture.IsDeliverTimeNull())
                {
                    orderPrint.Time = facture.DeliverTime.ToString("HH:mm");
                }
                else if (isEdited)
                {
                    orderPrint.Time = DateTime.Now.ToString("HH:mm");
                }
                else
                {
                    orderPrint.Time = facture.FACTURE_TIMEDATE_DT.ToString("HH:mm");
                }

                if (Settings.PrintMemberNameOnOrder)
                {
                    // The address is appended directly to the member name, with no separator, and
                    // only when both settings are on.
                    orderPrint.MemberName = Settings.MustPrintAddress ? strFacMemberName + strFacMemberAddr : strFacMemberName;
                }
                else
                {
                    orderPrint.MemberName = "";
                }
                orderPrint.Description = strKitDescription;
                orderPrint.MixedFactorFlag = "فیش ترکیبی";

                if (isEdited)
                {
                    // Each current row that passes the place, service and output checks is matched
                    // to the previous version by ware id plus identical description text. The same
                    // ware with different descriptions is therefore tracked as separate lines.
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow row in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        // serviceMatches and outputMatches are fixed for the whole entry, so when
                        // either is false every row is skipped and the entry ends up with no
                        // lines.
                        if (row.WARERow.IsGIVE_FOOD_PLACE_IDNull() || !placeIds.Contains(row.WARERow.GIVE_FOOD_PLACE_ID) || !serviceMatches || !outputMatches)
                        {
                            continue;
                        }

                        string filter;
                        // An absent or empty description is matched with ISNULL, so a previous row
                        // whose description is null or empty counts as the same line.
                        if (row.IsALL_DESCRIPTIONS_VCNull() || string.IsNullOrEmpty(row.ALL_DESCRIPTIONS_VC))
                        {
                            filter = string.Format("WARE_ID = {0} AND ISNULL(ALL_DESCRIPTIONS_VC, '') = ''", row.WARE_ID.ToString());
                        }
                        else
                        {
                            // Single quotes are doubled because the description is embedded as a
                            // string literal in a DataTable.Select expression. Without this, a
                            // quote in the description would break the filter.
                            filter = string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", row.WARE_ID.ToString(), row.ALL_DESCRIPTIONS_VC.Replace("'", "''"));
                        }
                        // With no previous version, every row counts as new.
                        MultiFolderDataSet.FACTURE_CONTAINERRow[] previousRows = MultiFolderDatasetPreviousVersion == null
                            ? new MultiFolderDataSet.FACTURE_CONTAINERRow[0]
                            : (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(filter);

                        // A row counts as changed when it has no previous match or when its
                        // quantity differs from the first match. For example, 2 now and 2 before
                        // is unchanged, while 3 now and 2 before is changed.
                        bool isChanged = !(previousRows.Length != 0 && previousRows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == row.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                        // Unchanged rows are printed only when JustPrintChangesOnOrder is off.
                        // Changed rows get a "** " prefix and their previous quantity, or "-" when
                        // the row is new.
                        if (isChanged || !Settings.JustPrintChangesOnOrder)
                        {
                            wareNames.Add((isChanged ? "** " : "") + row.WARERow.WARE_NAME_VC);
                            quantities.Add(row.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                            isDescriptions.Add(false);
                            previousQuantities.Add(previousRows.Length == 0 ? (object)"-" : previousRows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);

                            if (!row.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(row.ALL_DESCRIPTIONS_VC))
                            {
                                string description = row.ALL_DESCRIPTIONS_VC;
                                // Descriptions are printed as extra lines of at most 35 characters
                                // each, with quantity 0 and a true entry in isDescriptions. An
                                // 80-character description gives lines starting at 0, 35 and 70,
                                // with lengths 35, 35 and 10.
                                for (int line = 0; line <= description.Length / 35; line++)
                                {
                                    int start = line * 35;
                                    wareNames.Add(description.Substring(start, Math.Min(35, description.Length - start)));
                                    quantities.Add(0);
                                    previousQuantities.Add(0);
                                    isDescriptions.Add(true);
                                }
                            }
                        }
                    }

                    if (MultiFolderDatasetPreviousVersion != null)
                    {
                        // This second pass finds items that were in the previous version but now
                        // have no row with the same ware id and description, and prints them as
                        // removed.
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow previousRow in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                        {
                            if (previousRow.WARERow.IsGIVE_FOOD_PLACE_IDNull() || !placeIds.Contains(previousRow.WARERow.GIVE_FOOD_PLACE_ID) || !serviceMatches || !outputMatches)
                            {
                                continue;
                            }

                            string filter;
                            if (previousRow.IsALL_DESCRIPTIONS_VCNull() || string.IsNullOrEmpty(previousRow.ALL_DESCRIPTIONS_VC))
                            {
                                filter = string.Format("WARE_ID = {0} AND ISNULL(ALL_DESCRIPTIONS_VC, '') = ''", previousRow.WARE_ID.ToString());
                            }
                            else
                            {
                                filter = string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", previousRow.WARE_ID.ToString(), previousRow.ALL_DESCRIPTIONS_VC.Replace("'", "''"));
                            }
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] currentRows =
                                (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(filter);

                            if (currentRows == null || currentRows.Length == 0)
                            {
                                // The ware name is looked up by id in the current dataset's WARE
                                // table. The current quantity is printed as "-" next to the old
                                // quantity.
                                wareNames.Add("** " + MultiFolderDataset.WARE.FindByWARE_ID(previousRow.WARE_ID).WARE_NAME_VC);
                                quantities.Add("-");
                                previousQuantities.Add(previousRow.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescriptions.Add(false);

                                if (!previousRow.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(previousRow.ALL_DESCRIPTIONS_VC))
                                {
                                    string description = previousRow.ALL_DESCRIPTIONS_VC;
                                    for (int line = 0; line <= description.Length / 35; line++)
                                    {
                                        int start = line * 35;
                                        wareNames.Add(description.Substring(start, Math.Min(35, description.Length - start)));
                                        quantities.Add(0);
                                        previousQuantities.Add(0);
                                        isDescriptions.Add(true);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A first-time print lists every matching row with its quantity and
                    // description lines, without prefixes. previousQuantities stays empty in this
                    // branch.
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow row in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (row.WARERow.IsGIVE_FOOD_PLACE_IDNull() || !placeIds.Contains(row.WARERow.GIVE_FOOD_PLACE_ID) || !serviceMatches || !outputMatches)
                        {
                            continue;
                        }

                        wareNames.Add(row.WARERow.WARE_NAME_VC);
                        quantities.Add(row.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                        isDescriptions.Add(false);

                        if (!row.IsALL_DESCRIPTIONS_VCNull() && !string.IsNullOrEmpty(row.ALL_DESCRIPTIONS_VC))
                        {
                            string description = row.ALL_DESCRIPTIONS_VC;
                            for (int line = 0; line <= description.Length / 35; line++)
                            {
                                int start = line * 35;
                                wareNames.Add(description.Substring(start, Math.Min(35, description.Length - start)));
                                quantities.Add(0);
                                isDescriptions.Add(true);
                            }
                        }
                    }
                }

                // When the filters let no line through, the entry prints nothing and processing
                // moves on to the next entry.
                if (wareNames.Count == 0)
                {
                    continue;
                }

                // When FACTURE_ACCOUNTING_KIND_IN is set, the slip is flagged as deleted and its
                // lines are replaced by four fixed message lines with quantity "0". This happens
                // only for entries that collected at least one line, so printers with no matching
                // items get no such slip.
                if (facture.FACTURE_ACCOUNTING_KIND_IN)
                {
                    orderPrint.IsFactureDeleted = true;
                    wareNames.Clear();
                    quantities.Clear();
                    previousQuantities.Clear();
                    isDescriptions.Clear();
                    wareNames.Add("این سفارش ابطال");
                    wareNames.Add("شده است");
                    wareNames.Add("لطفا از صف سفارش ها");
                    wareNames.Add("خارج شود");
                    for (int i = 0; i < 4; i++)
                    {
                        quantities.Add("0");
                        isDescriptions.Add(false);
                    }
                }

                orderPrint.IsDescriptions = isDescriptions;
                orderPrint.WareNameList = wareNames;
                orderPrint.QuantityList = quantities;
                orderPrint.QuantityListPrevious = previousQuantities;

                // When the printer is not available, an error box names it and shows the settings
                // location to check. Processing then continues with the next entry.
                if (IsPrinterAvailable(printerName.Trim()))
                {
                    orderPrint.PrintToPrinter(printerName.Trim());
                }
                else
                {
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد",
                        string.Format("پرینتر {0} پیدا نشد.", printerName.Trim()),
                        "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "تنظیمات ایستگاهی -> تب چاپگر -> چاپگر مختلط",
                        false, false);
                }
            }
        }
    }
}
