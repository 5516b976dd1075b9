/*
 * Builds the header text for one or more invoices and sends their order tickets to the printers,
 * working from a typed dataset of the current invoice and, when one exists, its last saved
 * version. The list constructor loads both datasets. PrintOrder then returns false when the
 * invoice has no lines; otherwise it calls LoadSharedPrintData to fill the shared header string
 * fields before any print method runs. After that it takes one of two paths. The custom-report
 * path reloads the dataset, collects the stations that have lines and prints per station. The
 * standard path first runs FindChangedWareGiveFoodPlaceIds for every station and then picks one of
 * three print strategies from the settings. printedTicketCount and changedWareGiveFoodPlaceIds are
 * instance state that is reset on each standard-path call, so one instance can print more than
 * once.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Accounting.DAL;
using System.Windows.Forms;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {

        /// <summary>
        /// Read after the standard-path print loops: when an edited order ends with this still at
        /// zero and the call did not come from Android, the user is asked whether to resend the
        /// whole order.
        /// </summary>
        int printedTicketCount = 0;

        private CrystalDecisions.CrystalReports.Engine.ReportDocument ReportCustomInvoice { get; set; }
        /// <summary>
        /// These three report documents are static, so every PrintController instance shares them;
        /// ReportCustomInvoice is per instance.
        /// </summary>
        private static CrystalDecisions.CrystalReports.Engine.ReportDocument ReportCustomOrder { get; set; }
        private static CrystalDecisions.CrystalReports.Engine.ReportDocument reportCustomLabel { get; set; }
        private static CrystalDecisions.CrystalReports.Engine.ReportDocument customReservationReport { get; set; }




        /// <summary>
        /// Current invoice data. The custom-order path in PrintOrder replaces it after the header
        /// strings have already been built from the copy loaded at construction.
        /// </summary>
        private MultiFolderDataSet MultiFolderDataset { get; set; }

        /// <summary>
        /// The last saved version, which the code compares with the current data to find added,
        /// changed and removed lines. Every use checks it for null first, and a null value turns
        /// change detection and the previous-output suffix off.
        /// </summary>
        private MultiFolderDataSet MultiFolderDatasetPreviousVersion { get; set; }


        /// <summary>
        /// Set by the list constructor; the parameterless constructor leaves this and both datasets
        /// unset.
        /// </summary>
        public List<int> FactureIds
        {
            get;
            set;
        }

        /// <summary>
        /// Only the first id is used by the custom-order reload; an empty list makes this throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int FactureId
        {
            get
            {
                return FactureIds[0];
            }
        }

        public bool IsDirectPrint
        {
            get;
            set;
        }

        /// <summary>
        /// Wraps the single id in a list and chains to the list constructor, so both datasets are
        /// loaded the same way.
        /// </summary>
        public PrintController(int factureId)

            : this(new List<int> { factureId })
        {
        }


        /// <summary>
        /// Header fields written by LoadSharedPrintData; each one falls back to an empty string
        /// when its lookup throws.
        /// </summary>
        string strFacOutput = " ";
        string strFacService = " ";
        string strFacUserName = " ";
        string strFacMemberName = " ";
        string strFacDescription = " ";
        string strKitDescription = " ";
        string strFacMixedFlag = " ";
        string strFacMemberAddr = " ";
        string strFacFlag = "";
        string strPayOffType = "";
        /// <summary>
        /// Station ids that have an added, changed or removed line. An id is added once per such
        /// line, so it can appear more than once.
        /// </summary>
        List<int> changedWareGiveFoodPlaceIds = new List<int>();

        /// <summary>
        /// Loads nothing, so FactureIds and both datasets stay unset.
        /// </summary>
        public PrintController()
        {

        }
        /// <summary>
        /// برای سفارشات
        /// </summary>
        /// <param name="factureIDs"></param>
        public PrintController(List<int> factureIDs)
        {
            this.FactureIds = factureIDs;
            // Both datasets are fetched here, once per instance; later print calls read this data,
            // apart from the custom-order reload.
            MultiFolderDataset = Datalayer.GetMultiFolderDataset(FactureIds);
            MultiFolderDatasetPreviousVersion = Datalayer.GetMultiFolderDatasetLastSavedVersion(FactureIds);
        }


        /// <summary>
        /// Fills the header fields from FACTURE[0] only, so with several invoice ids the first
        /// invoice supplies the header. Each region has its own try/catch, so one failed lookup
        /// blanks only its own field. The member-id test and the pay-off block have no catch, so
        /// their exceptions reach the caller.
        /// </summary>
        private void LoadSharedPrintData()
        {
            #region SERVICE AND OUTPUTS NAME

            try
            {
                // U+200F is the Unicode right-to-left mark; it keeps the colon and dash separators
                // in place when they sit inside right-to-left text.
                var rtl = '\u200f'.ToString();

                // Indexed by the raw service-kind value. An index outside 0..2 throws, and the
                // catch below then leaves strFacOutput empty.
                string[] services = { Zennenex.POS.PrintController.Accounting.Settings.ServiceName0, Settings.ServiceName1, Settings.ServiceName2 };
                if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon)
                {
                    // Output id 10000 skips the kind/name part here and the previous-output suffix
                    // further down; the pager text is still appended.
                    if (MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_ID != 10000)
                    {

                        strFacOutput =
                            services[MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN] + rtl + ":"
                            + MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KINDRow.FACTURE_OUTPUT_KIND_NAME_VC
                                + rtl + "-" + MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_NAME_VC;
                    }
                    // For output 10000 with a pager, the pager text is appended to whatever
                    // strFacOutput already holds, which is the initial " " on a new instance.
                    if (!String.IsNullOrEmpty(MultiFolderDataset.FACTURE[0].PagerName))
                    {
                        strFacOutput = strFacOutput + "حضوری : پیجر-" + MultiFolderDataset.FACTURE[0].PagerName;
                    }
                }
                else if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging)
                {
                    // Packaging shows only the output name, e.g. "ServiceName1 : Name".
                    strFacOutput = string.Format("{0} : {1}",
                        services[MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN], MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_NAME_VC);
                    if (!String.IsNullOrEmpty(MultiFolderDataset.FACTURE[0].PagerName))
                    {
                        strFacOutput = strFacOutput + " - پیجر-" + MultiFolderDataset.FACTURE[0].PagerName;
                    }
                }
                else if (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery)
                {
                    // Delivery shows kind and name, e.g. "ServiceName2 : Kind-Name", and never
                    // gets a pager suffix.
                    strFacOutput = string.Format("{0} : {1}-{2}",
                        services[MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN],
                        MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KINDRow.FACTURE_OUTPUT_KIND_NAME_VC, MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_NAME_VC);
                }

                // When the saved version had an output above 1, the first order print appends that
                // earlier output's name in brackets. That name is looked up in the current
                // dataset's FACTURE_OUTPUT table. If the row is not there, indexing [0] throws and
                // the whole output text is blanked.
                if (MultiFolderDatasetPreviousVersion != null && MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_OUTPUT_ID > 1
                    && MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_ID != 10000)
                {
                    if (MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1)
                    {
                        strFacOutput = strFacOutput + rtl + "- (" +
                        ((MultiFolderDataSet.FACTURE_OUTPUTRow[])MultiFolderDataset.FACTURE_OUTPUT
                        .Select(string.Format(string.Format("FACTURE_OUTPUT_ID = {0}", MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_OUTPUT_ID))))[0].FACTURE_OUTPUT_NAME_VC +
                            rtl + ")";
                    }
                }
            }
            catch
            {
                // Any failure in this region, such as a missing parent row or a bad service index,
                // clears the output text entirely rather than leaving it half built.
                strFacOutput = "";
            }
            #endregion 


            #region USER_NAME

            try
            {
                // A missing USERS parent row gives a null reference here, which the catch turns
                // into an empty name.
                strFacUserName = MultiFolderDataset.FACTURE[0].USERSRow.USERS_FULL_NAME_VC;
            }
            catch
            {
                strFacUserName = "";
            }

            #endregion

            #region FACTURE_DESCRIPTION

            try
            {
                // A typed-dataset column getter throws StrongTypingException on a DBNull value, so
                // a null description becomes "".
                strFacDescription = MultiFolderDataset.FACTURE[0].FACTURE_DESCRIPTION_VC;
            }
            catch
            {
                strFacDescription = "";
            }

            #endregion

            #region FACTURE_KitchenDescription_VC

            try
            {
                strKitDescription = MultiFolderDataset.FACTURE[0].FACTURE_KitchenDescription_VC;
            }
            catch
            {
                strKitDescription = "";
            }

            #endregion

            #region MEMBER

            /// مشتری بدون اشتراک
            if (!MultiFolderDataset.FACTURE[0].IsMEMBER_IDNull() && MultiFolderDataset.FACTURE[0].MEMBER_ID == 1)
            {
                // MEMBER_ID 1 gets a fixed label without a member lookup. A null MEMBER_ID goes to
                // the lookup, and if that fails the name becomes "".
                strFacMemberName = "بدون اشتراک";

            }
            else
            {
                try
                {
                    strFacMemberName = MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_NAME_VC;
                }
                catch
                {
                    strFacMemberName = "";
                }
            }

            try
            {
                // The address is looked up even for MEMBER_ID 1, so it comes from whatever member
                // row that id has.
                strFacMemberAddr = MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC;
            }
            catch
            {
                strFacMemberAddr = "";
            }
            #endregion
            // A service kind outside these three cases leaves strFacService at its previous value,
            // which is " " on a new instance.
            switch (MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
            {
                case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon:
                    strFacService = Settings.ServiceName0;
                    break;
                case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging:
                    strFacService = Settings.ServiceName1;
                    break;
                case (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery:
                    strFacService = Settings.ServiceName2;
                    break;
            }


            /// انتخاب تسویه بودن فاکتور
            if ((Zennenex.POS.PrintController.Accounting.Settings.PrintPayOffService0 && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon)
                || (Zennenex.POS.PrintController.Accounting.Settings.PrintPayOffService1 && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging)
                || (Zennenex.POS.PrintController.Accounting.Settings.PrintPayOffService2 && MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery))
            {
                // Source type 5 takes the online-order branch, whose label comes from a database
                // lookup instead of the payment split.
                if (MultiFolderDataset.FACTURE[0].SOURCE_TYPE_ID == 5)
                {

                    // ISNULL in the query returns 0 when the invoice has no online-order row,
                    // which selects the empty first label below.
                    SqlConnection con = new SqlConnection(Zennenex.POS.PrintController.Accounting.Settings.ConnectionString);
                    SqlCommand sourceTypeCmd =
                        new SqlCommand(@"SELECT 
                ISNULL(
	         	        (
		                 SELECT top 1 i.InterfaceType  FROM dbo.OnlineOrder o
                         INNER JOIN dbo.OnlineInterface i ON o.OnlineInterfaceId = i.OnlineInterfaceId
	        	         WHERE FactureId = @FactureId
                         )
	                 ,0)", con);
                    sourceTypeCmd.Parameters.AddWithValue("@FactureId", MultiFolderDataset.FACTURE[0].FACTURE_ID);

                    if (con.State != System.Data.ConnectionState.Open)
                        con.Open();

                    // Indexed by the InterfaceType returned by the query. Values from 0 to 3 are
                    // covered; a larger value throws IndexOutOfRangeException, which leaves
                    // PrintOrder because this block has no catch.
                    string[] sourceTypeArr = new string[] { "", "کیوسک", "اسنپ", "اِلِ فود" };

                    // ExecuteScalar returns an object, which Convert.ToInt32 turns into the label
                    // index.
                    var sourceTypeRes = sourceTypeCmd.ExecuteScalar();
                    con.Close();

                    var payOffType = "";
                    if (MultiFolderDataset.FACTURE[0].FACTURE_PAYOFF_BL)
                        payOffType = "تسویه شده";
                    else
                        payOffType = "تسویه نشده";

                    // Produces the online-order prefix, the source label and the settled/unsettled
                    // word, e.g. "… - label - settled".
                    this.strPayOffType =
                         "سفارش اینترنتی - " + sourceTypeArr[Convert.ToInt32(sourceTypeRes)] + " - " + payOffType;
                }
                else if (MultiFolderDataset.FACTURE[0].FACTURE_PAYOFF_BL)
                {
                    // The checks run in a fixed order: full bank, full company card, partial
                    // company card, partial bank, and cash. Example: total 100 with company card
                    // 40 and bank 60 matches the partial company-card case first, so it prints
                    // company-cash.
                    if (MultiFolderDataset.FACTURE[0].FACTURE_BANK_POS_PRICE_IN == MultiFolderDataset.FACTURE[0].FACTURE_TOTAL_PRICE_IN)
                    {
                        strPayOffType = "نحوه ی تسویه : تسویه بانکی";
                    }
                    else if (MultiFolderDataset.FACTURE[0].FACTURE_COMPANY_CARD_PRICE_IN == MultiFolderDataset.FACTURE[0].FACTURE_TOTAL_PRICE_IN)
                    {
                        strPayOffType = "نحوه ی تسویه : تسویه شرکتی";
                    }
                    else if (MultiFolderDataset.FACTURE[0].FACTURE_COMPANY_CARD_PRICE_IN != 0)
                    {
                        strPayOffType = "نحوه ی تسویه : تسویه شرکتی - نقدی";
                    }
                    else if (MultiFolderDataset.FACTURE[0].FACTURE_BANK_POS_PRICE_IN != 0)
                    {
                        strPayOffType = "نحوه ی تسویه : تسویه بانکی - نقدی";
                    }
                    else
                    {
                        strPayOffType = "نحوه ی تسویه : تسویه نقدی";
                    }
                }
                else
                {
                    // An unpaid invoice whose service kind has its pay-off setting on still gets
                    // this "unsettled" line.
                    strPayOffType = "تسویه نشده";
                }
            }
            else
            {
                // When the setting for this service kind is off, no pay-off line is produced.
                strPayOffType = "";
            }
        }

        /// <summary>
        /// Returns false only when the current dataset has no container lines. Otherwise it returns
        /// true whatever was printed, including when the user declines a resend.
        /// </summary>
        public bool PrintOrder(bool isEdited, bool isJustServiceKindEdited, bool isFromAndroid)
        {
            if (MultiFolderDataset.FACTURE_CONTAINER.Rows.Count == 0)
            {
                return false;
            }
            // Runs before the custom-order reload, so the header strings reflect the dataset
            // loaded at construction.
            LoadSharedPrintData();

            if (Settings.CustomOrder)
            {
                // Replaces the dataset with the custom-order variant built for the first invoice
                // id only; the steps below work on this copy.
                MultiFolderDataset = Datalayer.GetMultiFolderDatasetForCustomOrder(FactureId);

                if (!isEdited)
                {
                    // A first print clears every changed flag, so no line counts as changed.
                    for (int i = 0; i < MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
                    {
                        MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_IS_CHANGED_BL = false;
                    }
                }

                // Keyed by station id so each station prints at most once, even when it has many
                // lines.
                var giveFoodPlaceNew = new Dictionary<int, string>();
                bool onlyChanges = Settings.JustPrintChangesOnOrderOnlyQuantity && isEdited && !isJustServiceKindEdited;
                for (int i = 0; i < MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
                {
                    // In quantity-only edit mode only stations with a changed line are collected;
                    // otherwise every station that has at least one line is collected once.
                    if (!giveFoodPlaceNew.ContainsKey(MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.GIVE_FOOD_PLACERow.GIVE_FOOD_PLACE_ID) && (!onlyChanges || MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_IS_CHANGED_BL))
                    {
                        giveFoodPlaceNew.Add(MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.GIVE_FOOD_PLACERow.GIVE_FOOD_PLACE_ID, MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.GIVE_FOOD_PLACERow.GIVE_FOOD_PLACE_NAME_VC);
                    }
                    // In quantity-only mode an edited reprint drops unchanged lines and prints
                    // only the quantity delta. Example: previous 2, now 5, prints 3. A station is
                    // kept when any of its lines changed.
                    if (onlyChanges)
                    {
                        if (!MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_IS_CHANGED_BL)
                        {
                            MultiFolderDataset.FACTURE_CONTAINER[i].Delete();
                        }
                        else
                        {
                            MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_WARE_QUANTITY_VC = MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_WARE_QUANTITY_VC - MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC;
                        }
                    }
                }

                // isEdited together with isJustServiceKindEdited means the edit did not touch products; the user
                // is asked before resending to every station.
                if (isEdited && isJustServiceKindEdited)
                {
                    // Declining prints nothing for the stations and skips the all-order printer;
                    // accepting reprints every collected station with isEdited false.
                    if (MessageBox.Show("با توجه به اینکه تغییرات شما در محصولات نبوده ، آیا می خواهید سفارش مجدداً به آشپزخانه ارسال شود ؟ ", "چاپ مجدد", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        for (int i = 0; i < giveFoodPlaceNew.Count; i++)
                        {
                            PrintAccountingCustomOrder(true, giveFoodPlaceNew.ElementAt(i).Key, false, giveFoodPlaceNew);
                        }
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(Settings.AllOrderPrinterName) == false)
                    {
                        // The all-order ticket passes false and station -1 instead of a real
                        // station, and it prints before the per-station tickets.
                        PrintAccountingCustomOrder(false, -1, isEdited, giveFoodPlaceNew);
                    }
                    for (int i = 0; i < giveFoodPlaceNew.Count; i++)
                    {
                        PrintAccountingCustomOrder(true, giveFoodPlaceNew.ElementAt(i).Key, isEdited, giveFoodPlaceNew);
                    }
                }
                // The mixed ticket prints after the station tickets in both branches, including
                // when the user declined the resend.
                if (!string.IsNullOrEmpty(Settings.MixedOrderPrint.Trim()))
                {
                    PrintStandardMixedCustomOrder(isEdited);
                }
            }
            else
            {
                // Reset before the scan; the station printers are expected to raise
                // printedTicketCount when they print something, and 0 afterwards triggers the
                // "resend?" prompt.
                printedTicketCount = 0;
                // Cleared so that station ids from an earlier PrintOrder call on the same instance
                // do not carry over.
                changedWareGiveFoodPlaceIds.Clear();

                // Every station row is scanned, so the list covers all stations before any print
                // method runs.
                foreach (MultiFolderDataSet.GIVE_FOOD_PLACERow drGiveFoodPlace in MultiFolderDataset.GIVE_FOOD_PLACE.Rows)
                {
                    FindChangedWareGiveFoodPlaceIds(drGiveFoodPlace, isEdited);
                }
                // ShowProductDifference takes priority over JustPrintChangesOnOrderOnlyQuantity,
                // and both apply only to edits. A first print always goes through
                // PrintStandardOrderAction.
                if (Settings.ShowProductDifference && isEdited)
                {
                    PrintProductDifference(isEdited, isFromAndroid);
                }
                else if (Settings.JustPrintChangesOnOrderOnlyQuantity && isEdited)
                {
                    PrintJustPrintChangesOnOrderOnlyQuantity(isEdited, isFromAndroid);
                }
                else
                {
                    PrintStandardOrderAction(isEdited, isFromAndroid);
                }
            }
            return true;
        }

        /// <summary>
        /// Reached only with isEdited true from PrintOrder, so the inner isEdited checks always
        /// pass on that route. It prints edit-only tickets and falls back to a full reprint prompt
        /// when nothing was printed.
        /// </summary>
        private void PrintJustPrintChangesOnOrderOnlyQuantity(bool isEdited, bool isFromAndroid)
        {
            // Compared with "" rather than with IsNullOrEmpty, unlike the custom path.
            if (Settings.AllOrderPrinterName != "")
            {
                if (isEdited)
                {
                    PrintStandardOrderOnlyEdit(false, null, isEdited);
                }
            }
            for (int i = 0; i < MultiFolderDataset.GIVE_FOOD_PLACE.Rows.Count; i++)
            {
                if (isEdited)
                {
                    PrintStandardOrderOnlyEdit(true,
                        MultiFolderDataset.GIVE_FOOD_PLACE[i], isEdited);
                }
            }


            // Declining leaves the kitchen without a ticket; accepting sends full new-style
            // tickets to every station with isEdited false.
            if (isEdited && printedTicketCount == 0 && !isFromAndroid)
            {
                if (MessageBox.Show("با توجه به اینکه تغییرات شما در محصولات نبوده ، آیا می خواهید سفارش مجدداً به آشپزخانه ارسال شود ؟ ", "چاپ مجدد", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    for (int i = 0; i < MultiFolderDataset.GIVE_FOOD_PLACE.Rows.Count; i++)
                    {
                        PrintStandardOrderNew(true, MultiFolderDataset.GIVE_FOOD_PLACE[i], false);
                    }
                }
            }
            // The mixed ticket is printed after the station prompt has been handled, whatever the
            // user chose.
            if (!string.IsNullOrEmpty(Settings.MixedOrderPrint.Trim()))
            {
                if (isEdited)
                {
                    PrintStandardMixedOrderOnlyEdit(isEdited);
                }
            }
        }

        /// <summary>
        /// Same order of steps as the quantity-only variant, but PrintStandardOrderNew is used both
        /// for the edit tickets and for the forced reprint.
        /// </summary>
        private void PrintProductDifference(bool isEdited, bool isFromAndroid)
        {
            if (Settings.AllOrderPrinterName != "")
            {
                if (isEdited)
                {
                    PrintStandardOrderNew(false, null, isEdited);
                }
            }
            for (int i = 0; i < MultiFolderDataset.GIVE_FOOD_PLACE.Rows.Count; i++)
            {
                if (isEdited)
                {
                    PrintStandardOrderNew(true,
                        MultiFolderDataset.GIVE_FOOD_PLACE[i], isEdited);
                }
            }

            // Android calls never show the modal dialog, so a silent edit prints nothing further
            // there.
            if (isEdited && printedTicketCount == 0 && !isFromAndroid)
            {
                if (MessageBox.Show("با توجه به اینکه تغییرات شما در محصولات نبوده ، آیا می خواهید سفارش مجدداً به آشپزخانه ارسال شود ؟ ", "چاپ مجدد", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    for (int i = 0; i < MultiFolderDataset.GIVE_FOOD_PLACE.Rows.Count; i++)
                    {
                        PrintStandardOrderNew(true, MultiFolderDataset.GIVE_FOOD_PLACE[i], false);
                    }
                }
            }
            if (!string.IsNullOrEmpty(Settings.MixedOrderPrint.Trim()))
            {
                if (isEdited)
                {
                    PrintStandardMixedOrderNew(isEdited);
                }
            }
        }

        /// <summary>
        /// Default strategy for first prints and for edits when neither difference setting is on.
        /// isEdited can be false here, so the resend prompt only appears for edits.
        /// </summary>
        private void PrintStandardOrderAction(bool isEdited, bool isFromAndroid)
        {
            if (Settings.AllOrderPrinterName != "")
            {
                // The all-order ticket passes null in place of a station row and prints before the
                // station tickets.
                PrintStandardOrder(false, null, isEdited);
            }
            for (int i = 0; i < MultiFolderDataset.GIVE_FOOD_PLACE.Rows.Count; i++)
            {
                PrintStandardOrder(true,
                    MultiFolderDataset.GIVE_FOOD_PLACE[i], isEdited);
            }

            // A first print never prompts, because isEdited is false.
            if (isEdited && printedTicketCount == 0 && isFromAndroid == false)
            {
                if (MessageBox.Show("با توجه به اینکه تغییرات شما در محصولات نبوده ، آیا می خواهید سفارش مجدداً به آشپزخانه ارسال شود ؟ ", "چاپ مجدد", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    for (int i = 0; i < MultiFolderDataset.GIVE_FOOD_PLACE.Rows.Count; i++)
                    {
                        PrintStandardOrder(true, MultiFolderDataset.GIVE_FOOD_PLACE[i], false);
                    }
                }
            }
            if (!string.IsNullOrEmpty(Settings.MixedOrderPrint.Trim()))
            {
                PrintStandardMixedOrder(isEdited);
            }
        }

        /// <summary>
        /// Compares the lines of one station across the two versions in two passes. A current line
        /// counts as changed when no saved line has the same WARE_ID and ALL_DESCRIPTIONS_VC, or
        /// when the first match has a different quantity. A saved line counts as removed when no
        /// current line has its ware and description. Example: saved 2 burgers and 1 fries, current
        /// 3 burgers: the burger adds the station once and the fries add it once more.
        /// </summary>
        private void FindChangedWareGiveFoodPlaceIds(MultiFolderDataSet.GIVE_FOOD_PLACERow drGiveFoodPlace, bool isEdited)
        {
            foreach (MultiFolderDataSet.FACTURE_CONTAINERRow dr in this.MultiFolderDataset.FACTURE_CONTAINER)
            {
                // Lines whose ware has no station are ignored.
                if (dr.WARERow.IsGIVE_FOOD_PLACE_IDNull() == false)
                {
                    if (dr.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                    {
                        if (isEdited && this.MultiFolderDatasetPreviousVersion != null)
                        {
                            bool isAdded = true;
                            MultiFolderDataSet.FACTURE_CONTAINERRow[] previousRows = null;

                            if (dr.IsALL_DESCRIPTIONS_VCNull())
                            {
                                previousRows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", dr.WARE_ID.ToString()));
                            }
                            // Null and empty descriptions are both looked up as an empty string.
                            if (string.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                            {
                                previousRows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", dr.WARE_ID.ToString()));
                            }
                            else
                            {
                                // Single quotes are doubled so that the description can be
                                // embedded as a string literal in the DataTable filter expression.
                                previousRows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", dr.WARE_ID.ToString(), dr.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                            }
                            if (previousRows != null && previousRows.Length > 0)
                            {
                                // Only the first matching saved row is compared. Same ware and
                                // description with quantity 2 saved and 2 now means no change.
                                if (previousRows[0].FACTURE_CONTAINER_WARE_QUANTITY_VC == dr.FACTURE_CONTAINER_WARE_QUANTITY_VC)
                                {
                                    isAdded = false;
                                }
                            }
                            if (isAdded)
                            {
                                // Added once per changed line, so a station with several changed
                                // lines appears several times.
                                changedWareGiveFoodPlaceIds.Add(dr.WARERow.GIVE_FOOD_PLACE_ID);
                            }
                        }
                    }
                }
            }
            // The removal pass runs only for edits that have a saved version; quantity is not
            // compared here because the first pass covers that.
            if (isEdited && this.MultiFolderDatasetPreviousVersion != null)
            {
                foreach (MultiFolderDataSet.FACTURE_CONTAINERRow dr in this.MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER)
                {
                    // Deleted lines without a station id are skipped, as in the loop above.
                    if (dr.WARERow.IsGIVE_FOOD_PLACE_IDNull() == false && dr.WARERow.GIVE_FOOD_PLACE_ID == drGiveFoodPlace.GIVE_FOOD_PLACE_ID)
                    {
                        bool isDeleted = true;
                        MultiFolderDataSet.FACTURE_CONTAINERRow[] currentRows = null;
                        if (dr.IsALL_DESCRIPTIONS_VCNull())
                        {
                            currentRows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", dr.WARE_ID.ToString()));
                        }
                        else if (string.IsNullOrEmpty(dr.ALL_DESCRIPTIONS_VC))
                        {
                            currentRows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = ''", dr.WARE_ID.ToString()));
                        }
                        else
                        {
                            currentRows = (MultiFolderDataSet.FACTURE_CONTAINERRow[])MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("WARE_ID = {0} AND ALL_DESCRIPTIONS_VC = '{1}'", dr.WARE_ID.ToString(), dr.ALL_DESCRIPTIONS_VC.Replace("'", "''")));
                        }
                        // Any current row with the same ware and description counts as present,
                        // whatever its quantity.
                        if (currentRows != null && currentRows.Length > 0)
                        {
                            isDeleted = false;
                        }
                        if (isDeleted)
                        {
                            changedWareGiveFoodPlaceIds.Add(dr.WARERow.GIVE_FOOD_PLACE_ID);
                        }
                    }
                }
            }

        }
    }
}
