using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.UtilityClasses;
using log4net;
using static Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet;

#if Sales
#endif

#if AccountingHardware
#endif

namespace Zennenex.POS.PrintController.Accounting
{
    /// <summary>
    /// PrintController 
    /// </summary>
    public partial class PrintController : IDisposable
    {
        #region Order
        private void PrintStandardOrderOnlyEdit(bool isSeparated, GIVE_FOOD_PLACERow drGiveFoodPlace, bool isEdited)
        {
            PrintOrderUCOnlyEdit ucPrintOrderOnlyEdit = new PrintOrderUCOnlyEdit();
            ArrayList sWareNameList = new ArrayList();
            ArrayList sFactorQuantityList = new ArrayList();
            ArrayList sQuantityListPrevious = new ArrayList();

            List<bool> isDescription = new List<bool>();
            if (((Settings.ReverseOrderPrintColorForSaloon) && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon) || (Settings.ReverseOrderPrintColorForPackage) && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging || (Settings.ReverseOrderPrintColorForDelivery) && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery)
            {
                ucPrintOrderOnlyEdit.NegativeColor = true;
            }

            //باید در کل اینجا بشه اینجا بشه که همیشه جلوی شیب نویس ادیت شده، ادیت بنویسه
            ucPrintOrderOnlyEdit.SetIsEdited(isEdited ? OrderEditStatus.IsEdited : OrderEditStatus.FirstTime);
            if (isEdited == false && MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1 && MultiFolderDatasetPreviousVersion != null && MultiFolderDatasetPreviousVersion.FACTURE[0] != null && MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_SERVICE_KIND_IN != MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
            {
                ucPrintOrderOnlyEdit.SetIsEdited(OrderEditStatus.IsEdited);
            }
            ucPrintOrderOnlyEdit.FactureId = MultiFolderDataset.FACTURE[0].FACTURE_ID;
            ucPrintOrderOnlyEdit.FactureNumber = MultiFolderDataset.FACTURE[0].FactureNumber;
            if (!MultiFolderDataset.FACTURE[0].IsFACTURE_ORDER_PRINT_NO_INNull())
            {
                if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN > 1)
                {
                    ucPrintOrderOnlyEdit.HeaderText = "چاپ مجدد (" + MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN.ToString() + ")";
                }
                else
                {
                    ucPrintOrderOnlyEdit.HeaderText = "";
                }
            }
            else
            {
                ucPrintOrderOnlyEdit.HeaderText = "";
            }

            ucPrintOrderOnlyEdit.CashierName = strFacUserName;
            ucPrintOrderOnlyEdit.ServiceKind = strFacService;
            ucPrintOrderOnlyEdit.FactureOutput = strFacOutput;
            ucPrintOrderOnlyEdit.Date = DateTimeConverter.getJalaliDateStr(MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            if (isEdited)
            {
                if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                {
                    ucPrintOrderOnlyEdit.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                }
                else
                {
                    ucPrintOrderOnlyEdit.Time = DateTime.Now.ToString("HH:mm");
                }

            }
            else
            {
                if (!MultiFolderDataset.FACTURE[0].IsDeliverTimeNull())
                {
                    ucPrintOrderOnlyEdit.Time = MultiFolderDataset.FACTURE[0].DeliverTime.ToString("HH:mm");
                }
                else
                {
                    ucPrintOrderOnlyEdit.Time = MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT.ToString("HH:mm");
                }

            }

            if (Settings.PrintMemberNameOnOrder)
            {
                if (Settings.MustPrintAddress)
                {
                    ucPrintOrderOnlyEdit.MemberName = strFacMemberName + " - " + strFacMemberAddr;
                }
                else
                {
                    ucPrintOrderOnlyEdit.MemberName = strFacMemberName;
                }
            }
            else
            {
                ucPrintOrderOnlyEdit.MemberName = "";
            }


            ucPrintOrderOnlyEdit.Description = strKitDescription;

            if (isSeparated)
            {
                List<MultiFolderDataSet.GIVE_FOOD_PLACERow> giveFoodPlaceRows = new List<GIVE_FOOD_PLACERow>();

                foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drFactureContainer in MultiFolderDataset.FACTURE_CONTAINER)
                {
                    if (!drFactureContainer.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                    {
                        if (!giveFoodPlaceRows.Contains(drFactureContainer.WARERow.GIVE_FOOD_PLACERow))
                        {
                            giveFoodPlaceRows.Add(drFactureContainer.WARERow.GIVE_FOOD_PLACERow);
                        }
                        if (drFactureContainer.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            if (!isEdited || MultiFolderDatasetPreviousVersion == null)
                            {
                                sWareNameList.Add(StringUtility.TrimLongStringLenght(drFactureContainer.WARERow.WARE_NAME_VC, 24));
                                sFactorQuantityList.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescription.Add(false);
                                if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                {
                                    int descriptionStartIndex = 0;
                                    String description = "";

                                    for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                    {
                                        if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                        {
                                            for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                            {

                                                description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }

                                        }
                                        else
                                        {
                                            for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                            {
                                                description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }
                                        }
                                        descriptionStartIndex = descriptionStartIndex + 35;
                                        sWareNameList.Add(description);
                                        sFactorQuantityList.Add(0);
                                        isDescription.Add(true);
                                        description = "";
                                    }
                                }
                            }
                            else
                            {
                                bool isItNewOrChange = true;
                                MultiFolderDataSet.FACTURE_CONTAINERRow[] drPreviousFactureContainers = null;
                                if (drFactureContainer.IsALL_DESCRIPTIONS_VCNull())
                                {
                                    drPreviousFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drFactureContainer.WARE_ID.ToString()));
                                }
                                else if (string.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                {
                                    drPreviousFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drFactureContainer.WARE_ID.ToString()));
                                }
                                else
                                {
                                    drPreviousFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", drFactureContainer.WARE_ID.ToString(), drFactureContainer.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                                }
                                if (drPreviousFactureContainers != null && drPreviousFactureContainers.Length > 0)
                                {
                                    if (drPreviousFactureContainers[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                    {
                                        isItNewOrChange = false;
                                    }
                                }

                                if (isItNewOrChange)
                                {
                                    if (drPreviousFactureContainers.Length == 0)
                                    {
                                        if (drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC != 0)
                                        {
                                            sWareNameList.Add(StringUtility.TrimLongStringLenght("** " + drFactureContainer.WARERow.WARE_NAME_VC, 24));
                                            sFactorQuantityList.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                            isDescription.Add(false);

                                            sQuantityListPrevious.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);

                                            if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                            {
                                                int descriptionStartIndex = 0;
                                                String description = "";

                                                for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                                {
                                                    if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                                    {
                                                        for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                                        {

                                                            description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                                        }

                                                    }
                                                    else
                                                    {
                                                        for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                                        {
                                                            description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                                        }
                                                    }
                                                    descriptionStartIndex = descriptionStartIndex + 35;
                                                    sWareNameList.Add(description);
                                                    sFactorQuantityList.Add(0);
                                                    sQuantityListPrevious.Add(0);
                                                    isDescription.Add(true);
                                                    description = "";
                                                }
                                            }
                                        }
                                    }
                                    else if (drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC - drPreviousFactureContainers[0].FACTURE_CONTAINER_WARE_QUANTITY_VC != 0)
                                    {
                                        sWareNameList.Add(StringUtility.TrimLongStringLenght("** " + drFactureContainer.WARERow.WARE_NAME_VC, 24));
                                        sFactorQuantityList.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                        isDescription.Add(false);
                                        sQuantityListPrevious.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC - drPreviousFactureContainers[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);

                                        if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                        {
                                            int descriptionStartIndex = 0;
                                            String description = "";

                                            for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                            {
                                                if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                                {
                                                    for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                                    {

                                                        description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                                    }

                                                }
                                                else
                                                {
                                                    for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                                    {
                                                        description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                                    }
                                                }
                                                descriptionStartIndex = descriptionStartIndex + 35;
                                                sWareNameList.Add(description);
                                                sFactorQuantityList.Add(0);
                                                sQuantityListPrevious.Add(0);
                                                isDescription.Add(true);
                                                description = "";
                                            }
                                        }
                                    }
                                }
                                else if (!isItNewOrChange && !Settings.JustPrintChangesOnOrder)
                                {
                                    if (changedWareGiveFoodPlaceIds.Contains(drFactureContainer.WARERow.GIVE_FOOD_PLACE_ID))
                                    {
                                        if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                        {
                                            int descriptionStartIndex = 0;
                                            String description = "";

                                            for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                            {
                                                if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                                {
                                                    for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                                    {

                                                        description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                                    }

                                                }
                                                else
                                                {
                                                    for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                                    {
                                                        description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                                    }
                                                }
                                                descriptionStartIndex = descriptionStartIndex + 35;
                                                description = "";
                                            }
                                        }

                                    }

                                }
                            }
                        }
                    }
                }
                if (isEdited && MultiFolderDatasetPreviousVersion != null)
                {
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drPreviousFactureContainer in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                    {
                        if (drPreviousFactureContainer.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            bool isWareItemRemoved = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] drFactureContainers = null;
                            if (drPreviousFactureContainer.IsALL_DESCRIPTIONS_VCNull())
                            {
                                drFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drPreviousFactureContainer.WARE_ID.ToString()));
                            }
                            else if (string.IsNullOrEmpty(drPreviousFactureContainer.ALL_DESCRIPTIONS_VC))
                            {
                                drFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drPreviousFactureContainer.WARE_ID.ToString()));
                            }
                            else
                            {
                                drFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", drPreviousFactureContainer.WARE_ID.ToString(), drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                            }
                            if (drFactureContainers == null || drFactureContainers.Length == 0)
                            {
                                isWareItemRemoved = false;
                            }
                            if (!isWareItemRemoved && 0 - drPreviousFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC != 0)
                            {
                                sWareNameList.Add(StringUtility.TrimLongStringLenght("** " + MultiFolderDataset.WARE.FindByWARE_ID(drPreviousFactureContainer.WARE_ID).WARE_NAME_VC, 24));
                                sFactorQuantityList.Add("-");
                                sQuantityListPrevious.Add(0 - drPreviousFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescription.Add(false);
                                if (!drPreviousFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drPreviousFactureContainer.ALL_DESCRIPTIONS_VC))
                                {
                                    int descriptionStartIndex = 0;
                                    String description = "";

                                    for (int i = 0; i < (drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                    {
                                        if ((((drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                        {
                                            for (int y = descriptionStartIndex; y < drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                            {

                                                description = description + drPreviousFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }

                                        }
                                        else
                                        {
                                            for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                            {
                                                description = description + drPreviousFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }
                                        }
                                        descriptionStartIndex = descriptionStartIndex + 35;
                                        sWareNameList.Add(description);
                                        sFactorQuantityList.Add(0);
                                        sQuantityListPrevious.Add(0);
                                        isDescription.Add(true);
                                        description = "";
                                    }
                                }
                            }
                        }
                    }
                }

                if (sWareNameList.Count == 0)
                {
                    return;
                }
                printedTicketCount++;
                if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN)
                {
                    ucPrintOrderOnlyEdit.IsFactureDeleted = true;
                    sWareNameList.Clear();
                    sFactorQuantityList.Clear();
                    sQuantityListPrevious.Clear();
                    isDescription.Clear();
                    sWareNameList.Add("این سفارش ابطال");
                    sWareNameList.Add("شده است");
                    sWareNameList.Add("لطفا از صف سفارش ها");
                    sWareNameList.Add("خارج شود");
                    sFactorQuantityList.Add("0");
                    sFactorQuantityList.Add("0");
                    sFactorQuantityList.Add("0");
                    sFactorQuantityList.Add("0");
                    isDescription.Add(false);
                    isDescription.Add(false);
                    isDescription.Add(false);
                    isDescription.Add(false);
                }

                ucPrintOrderOnlyEdit.IsDescriptions = isDescription;
                ucPrintOrderOnlyEdit.WareNameList = sWareNameList;
                ucPrintOrderOnlyEdit.QuantityListPrevious = sQuantityListPrevious;

                if (giveFoodPlaceRows.Count > 1)
                {
                    strFacMixedFlag = "فیش مختلط ( ";
                    for (int ii = 0; ii < giveFoodPlaceRows.Count; ii++)
                    {
                        if (giveFoodPlaceRows[ii].GIVE_FOOD_PLACE_ID != drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                        {
                            strFacMixedFlag += (giveFoodPlaceRows[ii].GIVE_FOOD_PLACE_NAME_VC) + " - ";
                        }
                    }
                    strFacMixedFlag = strFacMixedFlag.Substring(0, strFacMixedFlag.Length - 2) + ")";

                }
                else
                {
                    strFacMixedFlag = "";
                }

                ucPrintOrderOnlyEdit.MixedFactorFlag = strFacMixedFlag;


                DataRowCollection drCollectionPrinterName = PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                if (drCollectionPrinterName != null)
                {
                    foreach (DataRow row in drCollectionPrinterName)
                    {
                        for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                        {
                            foreach (string printerName in row["PrinterName"].ToString().Split(new char[] { ',', ';' }))
                            // خنثی شوند در برمیداردspaceها
                            {
                                try
                                {
                                    if (IsPrinterAvailable(printerName.Trim()))
                                    {
                                        ucPrintOrderOnlyEdit.PrintToPrinter(printerName.Trim());
                                    }
                                    else
                                    {
                                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ");

                                    }


                                }
                                catch (Exception ex)
                                {
                                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها", "نام چاپگرها را درست وارد نکرده اید" + ex.ToString());
                                }
                            }
                        }

                    }
                }
                else
                {
                    foreach (string printerName in GetPrinterNamesOfGiveFoodPlace(drGiveFoodPlace.GIVE_FOOD_PLACE_ID).Split(new char[] { ',', ';' }))
                        // خنثی شوند در برمیداردspaceها
                    {
                        try
                        {
                            if (IsPrinterAvailable(printerName))
                            {
                                ucPrintOrderOnlyEdit.PrintToPrinter(printerName.Trim());
                            }
                            else
                            {
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی انبارداری -> تعاریف انبار -> معرفی محل های تولید");

                            }

                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("PocketPCServer: Error when printing order \n" + ex.ToString());
                        }
                    }
                }
            }
            else
            {
                if (MultiFolderDataset.FACTURE[0].FACTURE_ACCOUNTING_KIND_IN == false)
                {
                    foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drFactureContainer in MultiFolderDataset.FACTURE_CONTAINER)
                    {
                        if (!isEdited || MultiFolderDatasetPreviousVersion == null)
                        {
                            sWareNameList.Add(StringUtility.TrimLongStringLenght(drFactureContainer.WARERow.WARE_NAME_VC, 24));
                            sFactorQuantityList.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                            isDescription.Add(false);
                            if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                            {
                                int descriptionStartIndex = 0;
                                String description = "";

                                for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                {
                                    if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                    {
                                        for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                        {

                                            description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                        }

                                    }
                                    else
                                    {
                                        for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                        {
                                            description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                        }
                                    }
                                    descriptionStartIndex = descriptionStartIndex + 35;
                                    sWareNameList.Add(description);
                                    sFactorQuantityList.Add(0);
                                    isDescription.Add(true);
                                    description = "";
                                }
                            }
                        }
                        else
                        {
                            bool isItNewOrChange = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] drPreviousFactureContainers = null;
                            if (drFactureContainer.IsALL_DESCRIPTIONS_VCNull())
                            {
                                drPreviousFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drFactureContainer.WARE_ID.ToString()));
                            }
                            else if (string.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                            {
                                drPreviousFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drFactureContainer.WARE_ID.ToString()));
                            }
                            else
                            {
                                drPreviousFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", drFactureContainer.WARE_ID.ToString(), drFactureContainer.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                            }
                            if (drPreviousFactureContainers != null && drPreviousFactureContainers.Length > 0)
                            {
                                if (drPreviousFactureContainers[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                {
                                    isItNewOrChange = false;
                                }
                            }

                            if (isItNewOrChange)
                            {
                                sWareNameList.Add(StringUtility.TrimLongStringLenght("** " + drFactureContainer.WARERow.WARE_NAME_VC, 24));
                                sFactorQuantityList.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescription.Add(false);
                                if (drPreviousFactureContainers.Length == 0)
                                {
                                    sQuantityListPrevious.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }
                                else
                                {
                                    sQuantityListPrevious.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC - drPreviousFactureContainers[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }

                                if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                {
                                    int descriptionStartIndex = 0;
                                    String description = "";

                                    for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                    {
                                        if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                        {
                                            for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                            {

                                                description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }

                                        }
                                        else
                                        {
                                            for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                            {
                                                description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }
                                        }
                                        descriptionStartIndex = descriptionStartIndex + 35;
                                        sWareNameList.Add(description);
                                        sFactorQuantityList.Add(0);
                                        sQuantityListPrevious.Add(0);
                                        isDescription.Add(true);
                                        description = "";
                                    }
                                }
                            }
                            else if (!isItNewOrChange & !Settings.JustPrintChangesOnOrder)
                            {
                                sWareNameList.Add(StringUtility.TrimLongStringLenght(drFactureContainer.WARERow.WARE_NAME_VC, 24));
                                sFactorQuantityList.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescription.Add(false);
                                if (drPreviousFactureContainers.Length == 0)
                                {
                                    sQuantityListPrevious.Add(0);
                                }
                                else
                                {
                                    sQuantityListPrevious.Add(drFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC - drPreviousFactureContainers[0].FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                }

                                if (!drFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drFactureContainer.ALL_DESCRIPTIONS_VC))
                                {
                                    int descriptionStartIndex = 0;
                                    String description = "";

                                    for (int i = 0; i < (drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                    {
                                        if ((((drFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                        {
                                            for (int y = descriptionStartIndex; y < drFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                            {

                                                description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }

                                        }
                                        else
                                        {
                                            for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                            {
                                                description = description + drFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }
                                        }
                                        descriptionStartIndex = descriptionStartIndex + 35;
                                        sWareNameList.Add(description);
                                        sFactorQuantityList.Add(0);
                                        sQuantityListPrevious.Add(0);
                                        isDescription.Add(true);
                                        description = "";
                                    }
                                }
                            }
                        }
                    }

                    if (isEdited && MultiFolderDatasetPreviousVersion != null)
                    {
                        foreach (MultiFolderDataSet.FACTURE_CONTAINERRow drPreviousFactureContainer in MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                        {
                            bool isWareItemRemoved = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] drFactureContainers = null;
                            if (drPreviousFactureContainer.IsALL_DESCRIPTIONS_VCNull())
                            {
                                drFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drPreviousFactureContainer.WARE_ID.ToString()));
                            }
                            else if (string.IsNullOrEmpty(drPreviousFactureContainer.ALL_DESCRIPTIONS_VC))
                            {
                                drFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", drPreviousFactureContainer.WARE_ID.ToString()));
                            }
                            else
                            {
                                drFactureContainers = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", drPreviousFactureContainer.WARE_ID.ToString(), drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                            }
                            if (drFactureContainers == null || drFactureContainers.Length == 0)
                            {
                                isWareItemRemoved = false;
                            }
                            if (!isWareItemRemoved)
                            {
                                sWareNameList.Add(StringUtility.TrimLongStringLenght("** " + MultiFolderDataset.WARE.FindByWARE_ID(drPreviousFactureContainer.WARE_ID).WARE_NAME_VC, 24));
                                sFactorQuantityList.Add("-");
                                sQuantityListPrevious.Add(0 - drPreviousFactureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC);
                                isDescription.Add(false);
                                if (!drPreviousFactureContainer.IsALL_DESCRIPTIONS_VCNull() && !String.IsNullOrEmpty(drPreviousFactureContainer.ALL_DESCRIPTIONS_VC))
                                {
                                    int descriptionStartIndex = 0;
                                    String description = "";

                                    for (int i = 0; i < (drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1; i++)
                                    {
                                        if ((((drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Length / 35) + 1) - 1) == i)
                                        {
                                            for (int y = descriptionStartIndex; y < drPreviousFactureContainer.ALL_DESCRIPTIONS_VC.Length; y++)
                                            {

                                                description = description + drPreviousFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }

                                        }
                                        else
                                        {
                                            for (int y = descriptionStartIndex; y < descriptionStartIndex + 35; y++)
                                            {
                                                description = description + drPreviousFactureContainer.ALL_DESCRIPTIONS_VC[y];
                                            }
                                        }
                                        descriptionStartIndex = descriptionStartIndex + 35;
                                        sWareNameList.Add(description);
                                        sFactorQuantityList.Add(0);
                                        sQuantityListPrevious.Add(0);
                                        isDescription.Add(true);
                                        description = "";
                                    }
                                }
                            }
                        }
                    }
                    if (sWareNameList.Count == 0)
                    {
                        return;
                    }
                    printedTicketCount++;
                }
                else
                {
                    ucPrintOrderOnlyEdit.IsFactureDeleted = true;
                    sWareNameList.Clear();
                    sFactorQuantityList.Clear();
                    sQuantityListPrevious.Clear();
                    isDescription.Clear();
                    sWareNameList.Add("این سفارش ابطال");
                    sWareNameList.Add("شده است");
                    sWareNameList.Add("لطفا از صف سفارش ها");
                    sWareNameList.Add("خارج شود");
                    sFactorQuantityList.Add("0");
                    sFactorQuantityList.Add("0");
                    sFactorQuantityList.Add("0");
                    sFactorQuantityList.Add("0");
                    isDescription.Add(false);
                    isDescription.Add(false);
                    isDescription.Add(false);
                    isDescription.Add(false);
                }

                ucPrintOrderOnlyEdit.IsDescriptions = isDescription;
                ucPrintOrderOnlyEdit.WareNameList = sWareNameList;
                ucPrintOrderOnlyEdit.QuantityListPrevious = sQuantityListPrevious;

                if (!isSeparated)
                {
                    ucPrintOrderOnlyEdit.MixedFactorFlag = "فیش یکپارچه";
                }
                else
                {
                    ucPrintOrderOnlyEdit.MixedFactorFlag = "";
                }

                if (!String.IsNullOrEmpty(Settings.AllOrderPrinterName))
                {
                    foreach (string printerName in Settings.AllOrderPrinterName.Split(new char[] { ',', ';' })) // خنثی شوند در برمیداردspaceها

                    {
                        try
                        {

                            if (IsPrinterAvailable(printerName.Trim()))
                            {
                                ucPrintOrderOnlyEdit.PrintToPrinter(printerName.Trim());
                            }
                            else
                            {
                                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ");

                            }

                        }
                        catch (Exception ex)
                        {
                            Ralnozo.Logging.LogError("PrintController: Error when printing order \n" + ex.ToString());
                        }
                    }
                }
                {

                    DataRowCollection drCollectionPrinterName = PrinterNames("LORVIRO.PrintersSetting.xsd", "PrintersSetting.xml", "Order" + MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN);
                    if (drCollectionPrinterName == null)
                    {
                        return;
                    }
                    if (drCollectionPrinterName.Count == 0)
                    {
                        return;
                    }
                    foreach (DataRow row in drCollectionPrinterName)
                    {
                        for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                        {
                            foreach (string printerName in row["PrinterName"].ToString().Split(new char[] { ',', ';' }))
                            // خنثی شوند در برمیداردspaceها

                            {
                                try
                                {
                                    if (IsPrinterAvailable(printerName.Trim()))
                                    {
                                        ucPrintOrderOnlyEdit.PrintToPrinter(printerName.Trim());
                                    }
                                    else
                                    {
                                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر -> نام چاپگر یکپارچه برای سفارشات ");

                                    }


                                }
                                catch (Exception ex)
                                {
                                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها", "نام چاپگرها را درست وارد نکرده اید" + ex.ToString());
                                }
                            }
                        }

                    }
                }
            }

        }
        #endregion
    }

}
