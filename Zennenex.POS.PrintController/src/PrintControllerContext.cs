/*
 * Holds what a print run needs for one or more factures: the current dataset, the last-saved
 * version of it, edit flags, print mode and the header texts in ReportTexts. Reload fills both
 * datasets from Datalayer using FactureIds, and every other method reads them, so Reload (or
 * assigning the datasets) must come first. ReloadInvoiceReportTexts builds the header strings from
 * the first FACTURE row. Container rows are matched across the two versions by ware id and
 * description set in GetRow, which gives FactureContainerPair objects.
 * ReloadChangedWareGiveFoodPlaceIds uses those pairs to record the give-food-place ids whose items
 * differ from the last save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.PrintController.BaseClasses;

using Zennenex.POS.PrintController.DAL;
using Zennenex.POS.Model.Sales.DTO;

using Zennenex.Infrastructure.Enums;
using System.Reflection;
using Zennenex.Utility;
using Zennenex.POS.BusinessLogic.Console.Online;

namespace Zennenex.POS.PrintController
{
    public class PrintControllerContext : IPrintControllerContext
    {
        /// <summary>
        /// ReportTexts is created here so its text fields can be assigned on any later call; the
        /// datasets and FactureIds start out null.
        /// </summary>
        public PrintControllerContext()
        {
            this.ReportTexts = new ReportTexts();
        }

        /// <summary>
        /// Getter-only, so ReloadChangedWareGiveFoodPlaceIds clears and refills this same list
        /// instance rather than replacing it.
        /// </summary>
        public List<int> ChangedWareGiveFoodPlaceIds { get; } = new List<int>();
        public MultiFolderDataSet MultiFolderDataset { get; set; }
        /// <summary>
        /// May be null, and several methods check for that; GetPreviousRow then returns null for
        /// every row.
        /// </summary>
        public MultiFolderDataSet MultiFolderDatasetPreviousVersion { get; set; }
        public KitchenPrinterEditedFactureMode PrintMode { get; set; }
        public OrderEditStatus EditStatus { get; set; }
        /// <summary>
        /// HasFlag is true only when every bit of InvoiceOrder is set, while IsOnlyServiceEdited
        /// uses equality, so OnlyService combined with any other flag makes it false.
        /// </summary>
        public bool IsEdited => EditStatus.HasFlag(OrderEditStatus.InvoiceOrder);
        public bool IsItemsEdited => EditStatus.HasFlag(OrderEditStatus.Items);
        public bool IsOnlyServiceEdited => EditStatus == OrderEditStatus.OnlyService;
        /// <summary>
        /// These read MultiFolderDataset directly and throw if it has not been loaded.
        /// </summary>
        public int FactureCount => this.MultiFolderDataset.FACTURE.Count;
        public bool HasFacture => this.MultiFolderDataset.FACTURE.Any();
        public bool HasFactureContainer => this.MultiFolderDataset.FACTURE_CONTAINER.Any();
        public ReportTexts ReportTexts { get; private set; }

        public List<int> FactureIds { get; set; }
        /// <summary>
        /// Throws when FactureIds is null or empty; the custom-order load and the online order
        /// lookup use only this first id.
        /// </summary>
        public int FactureId => this.FactureIds[0];
        public bool IsDirectPrint { get; set; }

        public bool NotifyKitchenOnChangedTable { get; set; }

        public void Reload()
        {
            // A custom order loads the current data for the first id only, but the previous
            // version is always loaded for the whole id list.
            if (Settings.CustomOrder)
                this.MultiFolderDataset = Datalayer.GetMultiFolderDatasetForCustomOrder(this.FactureId);
            else
                this.MultiFolderDataset = Datalayer.GetMultiFolderDataset(this.FactureIds);
            this.MultiFolderDatasetPreviousVersion = Datalayer.GetMultiFolderDatasetLastSavedVersion(this.FactureIds);
        }

        public void ReloadInvoiceReportTexts()
        {
            try
            {
                // The right-to-left mark keeps the labels and the ':' and '-' separators in order
                // when right-to-left and left-to-right text are mixed.
                var rtlMark = '\u200F'.ToString();
                // Indexed directly by FACTURE_SERVICE_KIND_IN, so a kind outside 0..2 throws here
                // and the catch below sets strFacOutput to an empty string.
                var serviceNames = new string[] { Settings.ServiceName0, Settings.ServiceName1, Settings.ServiceName2 };
                if (this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon)
                {
                    // When FACTURE_OUTPUT_ID is 10000 this assignment is skipped, so strFacOutput
                    // keeps whatever it already held.
                    if (this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_ID != 10000)
                        this.ReportTexts.strFacOutput = serviceNames[this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN] + rtlMark + ":" + this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KINDRow.FACTURE_OUTPUT_KIND_NAME_VC + rtlMark + "-" + this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_NAME_VC;
                    // IsPagerNameNull is checked first because reading a null column of a typed
                    // row throws.
                    if (!this.MultiFolderDataset.FACTURE[0].IsPagerNameNull() && !string.IsNullOrEmpty(this.MultiFolderDataset.FACTURE[0].PagerName))
                        this.ReportTexts.strFacOutput = this.ReportTexts.strFacOutput + "حضوری : پیجر-" + this.MultiFolderDataset.FACTURE[0].PagerName;
                }
                else if (this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging)
                {
                    // For example, with service name S and output name T this gives "S : T".
                    this.ReportTexts.strFacOutput = string.Format("{0} : {1}", serviceNames[this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN], this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_NAME_VC);
                    if (!this.MultiFolderDataset.FACTURE[0].IsPagerNameNull() && !string.IsNullOrEmpty(this.MultiFolderDataset.FACTURE[0].PagerName))
                        this.ReportTexts.strFacOutput = this.ReportTexts.strFacOutput + " - پیجر-" + this.MultiFolderDataset.FACTURE[0].PagerName;
                }
                else if (this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery)
                {
                    // Gives "service : kind-output", for example "S : K-T".
                    this.ReportTexts.strFacOutput = string.Format("{0} : {1}-{2}", serviceNames[this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN], this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_KINDRow.FACTURE_OUTPUT_KIND_NAME_VC, this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_NAME_VC);
                }
                // Appends the name of the previous output in parentheses when the output has
                // changed since the last save, only if FACTURE_ORDER_PRINT_NO_IN is 1 and the
                // previous output id is above 1. The previous name is looked up in the current
                // dataset's FACTURE_OUTPUT table. If no row is found, facOutputList[0] throws and
                // the catch empties the whole strFacOutput.
                if (MultiFolderDatasetPreviousVersion != null && this.MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_OUTPUT_ID > 1 && this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_ID != 10000 && this.MultiFolderDataset.FACTURE[0].FACTURE_ORDER_PRINT_NO_IN == 1 && this.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUTRow.FACTURE_OUTPUT_ID != this.MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_OUTPUT_ID)
                {
                    // DataTable.Select with a filter expression returns DataRow[], which is cast
                    // to the typed row array.
                    MultiFolderDataSet.FACTURE_OUTPUTRow[] facOutputList = (MultiFolderDataSet.FACTURE_OUTPUTRow[])MultiFolderDataset.FACTURE_OUTPUT.Select(string.Format("FACTURE_OUTPUT_ID = {0}", MultiFolderDatasetPreviousVersion.FACTURE[0].FACTURE_OUTPUT_ID));
                    var facOutputNamePreVersion = facOutputList[0].FACTURE_OUTPUT_NAME_VC;
                    this.ReportTexts.strFacOutput = this.ReportTexts.strFacOutput + rtlMark + "- (" + facOutputNamePreVersion + rtlMark + ")";
                }
            }
            catch { this.ReportTexts.strFacOutput = ""; }
            // Each field is read in its own try, so a missing related row or a null column clears
            // only that field.
            try { this.ReportTexts.strFacUserName = this.MultiFolderDataset.FACTURE[0].USERSRow.USERS_FULL_NAME_VC; }
            catch { this.ReportTexts.strFacUserName = ""; }
            try { this.ReportTexts.strFacDescription = this.MultiFolderDataset.FACTURE[0].FACTURE_DESCRIPTION_VC; }
            catch { this.ReportTexts.strFacDescription = ""; }
            try { this.ReportTexts.strKitDescription = this.MultiFolderDataset.FACTURE[0].FACTURE_KitchenDescription_VC; }
            catch { this.ReportTexts.strKitDescription = ""; }
            // A MEMBER_ID of 1 gets a fixed label instead of the member lookup; the address below
            // is still read from MEMBERRow.
            if (!this.MultiFolderDataset.FACTURE[0].IsMEMBER_IDNull() && this.MultiFolderDataset.FACTURE[0].MEMBER_ID == 1)
            {
                this.ReportTexts.strFacMemberName = "بدون اشتراک";
            }
            else
            {
                try { this.ReportTexts.strFacMemberName = this.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_NAME_VC; }
                catch { this.ReportTexts.strFacMemberName = ""; }
            }
            try { this.ReportTexts.strFacMemberAddr = this.MultiFolderDataset.FACTURE[0].MEMBERRow.MEMBER_ADDRESS_VC; }
            catch { this.ReportTexts.strFacMemberAddr = ""; }

            // Kinds other than 0, 1 and 2 leave strFacService unchanged.
            switch (this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN)
            {
                case 0:
                    this.ReportTexts.strFacService = Settings.ServiceName0;
                    break;
                case 1:
                    this.ReportTexts.strFacService = Settings.ServiceName1;
                    break;
                case 2:
                    this.ReportTexts.strFacService = Settings.ServiceName2;
                    break;
            }
            // A payment line is built only when the print setting for the facture's service kind
            // is on; otherwise strPayOffType is cleared.
            if ((Settings.PrintPayOffService0 && this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Saloon) ||
                     (Settings.PrintPayOffService1 && this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Packaging) ||
                     (Settings.PrintPayOffService2 && this.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN == (int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery)
                     )
            {
                OnlineOrderSourceInfo onOrderSourceInfo = null;
                try
                {
                    // A failed lookup is logged and handled the same as a facture with no online
                    // source.
                    var onlineApi = BusinessLogic.Console.Online.Online.GetOnlineOrderSourceInfo(this.FactureId, false);
                    onOrderSourceInfo = onlineApi;
                }
                catch (Exception ex)
                {
                    Zennenex.Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                }

                if (onOrderSourceInfo != null)
                {
                    string payOfftype = "";
                    if (this.MultiFolderDataset.FACTURE[0].FACTURE_PAYOFF_BL)
                        payOfftype = "تسویه شده";
                    else
                        payOfftype = "تسویه نشده";
                    // Online orders show the customer friendly name, a settled or unsettled label
                    // and the online order id.
                    this.ReportTexts.strPayOffType = $"سفارش اینترنتی - {onOrderSourceInfo.CustomerFriendlyName} - {payOfftype} - {onOrderSourceInfo.OnlineOrderId}";
                }
                else
                {
                    if (this.MultiFolderDataset.FACTURE[0].FACTURE_PAYOFF_BL)
                    {
                        // The order of checks matters. With total 500 and bank 500 the line reads
                        // bank. With total 500, company 200 and bank 300 it reads
                        // company-with-cash, because the company amount is tested before the bank
                        // amount. With both amounts at 0 it reads cash.
                        if (this.MultiFolderDataset.FACTURE[0].FACTURE_BANK_POS_PRICE_IN == this.MultiFolderDataset.FACTURE[0].FACTURE_TOTAL_PRICE_IN)
                            this.ReportTexts.strPayOffType = "نحوه ی تسویه : تسویه بانکی";
                        else if (this.MultiFolderDataset.FACTURE[0].FACTURE_COMPANY_CARD_PRICE_IN == this.MultiFolderDataset.FACTURE[0].FACTURE_TOTAL_PRICE_IN)
                            this.ReportTexts.strPayOffType = "نحوه ی تسویه : تسویه شرکتی";
                        else if (this.MultiFolderDataset.FACTURE[0].FACTURE_COMPANY_CARD_PRICE_IN != 0)
                            this.ReportTexts.strPayOffType = "نحوه ی تسویه : تسویه شرکتی - نقدی";
                        else if (this.MultiFolderDataset.FACTURE[0].FACTURE_BANK_POS_PRICE_IN != 0)
                            this.ReportTexts.strPayOffType = "نحوه ی تسویه : تسویه بانکی - نقدی";
                        else
                            this.ReportTexts.strPayOffType = "نحوه ی تسویه : تسویه نقدی";
                    }
                    else
                        this.ReportTexts.strPayOffType = "تسویه نشده";

                }
            }
            else
                this.ReportTexts.strPayOffType = "";
        }

        public void ReloadChangedWareGiveFoodPlaceIds()
        {
            // Cleared first so ids from an earlier call do not carry over. The list stays empty
            // when items were not edited or there is no previous version.
            this.ChangedWareGiveFoodPlaceIds.Clear();
            if (!this.IsItemsEdited
                || MultiFolderDatasetPreviousVersion == null)
                return;
            // Only places in the current dataset's GIVE_FOOD_PLACE table are visited; the Contains
            // check skips an id that has already been recorded.
            foreach (var giveFoodPlaceId in this.MultiFolderDataset.GIVE_FOOD_PLACE.Select(x => x.GIVE_FOOD_PLACE_ID))
            {
                if (this.ChangedWareGiveFoodPlaceIds.Contains(giveFoodPlaceId))
                    continue;

                //اگر بعنوان مثال ظرف وعده‌ای به پرینتر ترازو وصل شده باشد
                //و هنگام ویرایش سفارش تمام خوراک‌ها حذف شود در این حالت‌ خوراک‌های وعده حذف می‌شوند به همین خاطر باید اینجا گرفته شوند
                foreach (var _ in GetGiveFoodPlaceFactureContainerPreviousVersionPairs(giveFoodPlaceId).Where(x => x.CurrentVersion == null))
                {
                    // A place counts as changed as soon as any previous-version row for it has no
                    // matching current row, meaning an item was removed.
                    this.ChangedWareGiveFoodPlaceIds.Add(giveFoodPlaceId);
                    break;
                }
                if (this.ChangedWareGiveFoodPlaceIds.Contains(giveFoodPlaceId))
                    continue;

                // Otherwise the place is marked when any current row's pair reports IsChanged
                // against its previous row.
                foreach (var pair in GetGiveFoodPlaceFactureContainerPairs(giveFoodPlaceId))
                {
                    if (pair.IsChanged)
                    {
                        ChangedWareGiveFoodPlaceIds.Add(giveFoodPlaceId);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the places used by current container wares. When there are previous containers,
        /// it also adds the places those containers used, taking each row from the current table if
        /// it exists there and from the previous table if not, so a place whose items were all
        /// removed still appears.
        /// </summary>
        public IEnumerable<MultiFolderDataSet.GIVE_FOOD_PLACERow> GetGiveFoodPlaces()
        {
            var currentPlaces = this.MultiFolderDataset.FACTURE_CONTAINER
                .Where(x => x.WARERow.GIVE_FOOD_PLACERow != null)
                .Select(x => x.WARERow.GIVE_FOOD_PLACERow)
                .Distinct();

            if (this.MultiFolderDatasetPreviousVersion == null
                || this.MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER == null
                || !this.MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER.Any())
                return currentPlaces;

            // Lazily evaluated, so this query runs again for each Contains call below.
            var previousPlaceIds = this.MultiFolderDatasetPreviousVersion.FACTURE_CONTAINER
                .Where(x => !x.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                .Select(x => x.WARERow.GIVE_FOOD_PLACE_ID).Distinct();

            var combineCurrectVersionAndPreviousVersion = this.MultiFolderDataset.GIVE_FOOD_PLACE
                            .Where(x => previousPlaceIds.Contains(x.GIVE_FOOD_PLACE_ID))
                             .Union(this.MultiFolderDatasetPreviousVersion.GIVE_FOOD_PLACE
                                 .Where(x => previousPlaceIds.Contains(x.GIVE_FOOD_PLACE_ID)
                                     && !this.MultiFolderDataset.GIVE_FOOD_PLACE.Any(c => c.GIVE_FOOD_PLACE_ID == x.GIVE_FOOD_PLACE_ID))
                                 );

            // DataRow does not override Equals, so Union and Distinct compare by reference.
            // Current-table rows and rows reached through WARERow are the same objects and
            // collapse to one, while previous-table rows are included only for ids missing from
            // the current table.
            return combineCurrectVersionAndPreviousVersion.Union(currentPlaces).Distinct();
        }

        ///برگرداندن خوراک های مربوط به ظرف وعده با نسخه آپدیت شده
        public IEnumerable<FactureContainerPair> GetGiveFoodPlaceFactureContainerPairs(int giveFoodPlaceId)
        {
            // Each current container whose ware belongs to the place is paired with its matching
            // previous row, or with null when there is none.
            return this.MultiFolderDataset.FACTURE_CONTAINER.Where(x => !x.WARERow.IsGIVE_FOOD_PLACE_IDNull()
            && x.WARERow.GIVE_FOOD_PLACE_ID == giveFoodPlaceId)
            .Select(x => new FactureContainerPair(x, this.GetPreviousRow(x)));
        }

        ///برگرداندن خوراک های مربوط به ظرف وعده با نسخه ی قبل از آپدیت
        public IEnumerable<FactureContainerPair> GetGiveFoodPlaceFactureContainerPreviousVersionPairs(int giveFoodPlaceId)
        {
            // Requires MultiFolderDatasetPreviousVersion to be non-null;
            // ReloadChangedWareGiveFoodPlaceIds checks this before calling. Each previous row is
            // paired with its current match, or null.
            return this.MultiFolderDatasetPreviousVersion
                .FACTURE_CONTAINER
                .Where(x => !x.WARERow.IsGIVE_FOOD_PLACE_IDNull() && x.WARERow.GIVE_FOOD_PLACE_ID == giveFoodPlaceId)
                .Select(x => new FactureContainerPair(this.GetCurrentRow(x), x));
        }

        public IEnumerable<FactureContainerPair> GetAllFactureContainerPairs()
        {
            // Pairs every current container row, whatever its place, with its previous match.
            return this.MultiFolderDataset.FACTURE_CONTAINER
                .Select(x => new FactureContainerPair(x, this.GetPreviousRow(x)));
        }

        public IEnumerable<FactureContainerPair> GetAllFactureContainerPreviousVersionPairs()
        {
            // Needs a non-null previous version; a previous row with null CurrentVersion has no
            // counterpart in the current data.
            return this.MultiFolderDatasetPreviousVersion
                .FACTURE_CONTAINER
                .Select(x => new FactureContainerPair(this.GetCurrentRow(x), x));
        }

        /// <summary>
        /// Finds the first row in source with the same WARE_ID and the same description set.
        /// Returns null when either argument is null or nothing matches.
        /// </summary>
        private MultiFolderDataSet.FACTURE_CONTAINERRow GetRow(MultiFolderDataSet.FACTURE_CONTAINERRow row, MultiFolderDataSet source)
        {
            if (row == null || source == null)
                return null;

            var rows = source.FACTURE_CONTAINER.Where(x => x.WARE_ID == row.WARE_ID);

            if (rows == null)
                return null;

            // Sorted by DESCRIPTION_ID so the two description lists can be compared position by
            // position.
            var rowDescription = row.GetFACTURE_CONTAINER_DESCRIPTIONRows().OrderBy(x => x.DESCRIPTION_ID).ToArray();

            foreach (var item in rows)
            {
                bool isSameDescription = true;

                bool rowHasAnyDescription = true;

                // There are three cases. If neither row has descriptions, the ware id alone
                // decides. If both have descriptions, the combined description text and then the
                // ids must match. If only one has descriptions, there is no match.
                if (!item.HasAnyDescription()
                    && !row.HasAnyDescription())
                    rowHasAnyDescription = false;
                else if (item.HasAnyDescription()
                    && row.HasAnyDescription())
                    isSameDescription = item.GetFactureContainerDescription() == row.GetFactureContainerDescription();
                else
                {
                    isSameDescription = false;
                    rowHasAnyDescription = false;
                }


                if (isSameDescription && rowHasAnyDescription)
                {
                    var sourceDescription = item.GetFACTURE_CONTAINER_DESCRIPTIONRows().OrderBy(x => x.DESCRIPTION_ID).ToArray();
                    // Example: ids [7,3] against [3,7] sort to [3,7] on both sides and match,
                    // while [3] against [3,7] fails on the count.
                    if (rowDescription.Count() == sourceDescription.Count())
                    {
                        for (int i = 0; i < rowDescription.Count(); i++)
                        {
                            if (rowDescription[i].DESCRIPTION_ID != sourceDescription[i].DESCRIPTION_ID)
                            {
                                isSameDescription = false;
                            }
                        }
                    }
                    else
                    {
                        isSameDescription = false;
                    }
                }

                // The first candidate that matches is returned, so several identical rows in one
                // version all map to the same row in the other.
                if (isSameDescription)
                    return item;
            }

            return null;
        }

        public MultiFolderDataSet.FACTURE_CONTAINERRow GetPreviousRow(MultiFolderDataSet.FACTURE_CONTAINERRow currentRow)
        {
            // Looks up the current row's counterpart in the last-saved version.
            return this.GetRow(currentRow, MultiFolderDatasetPreviousVersion);
        }

        public MultiFolderDataSet.FACTURE_CONTAINERRow GetCurrentRow(MultiFolderDataSet.FACTURE_CONTAINERRow previousRow)
        {
            // Looks up a previous-version row's counterpart in the current dataset.
            return this.GetRow(previousRow, MultiFolderDataset);
        }
    }
}
