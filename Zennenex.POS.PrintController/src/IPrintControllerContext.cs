/*
 * Declares the shared state that print strategies read through IPrintStrategy.Context. That state
 * is the order dataset together with its previous version, the kitchen print mode, the edit status
 * and the facture identifiers. It also offers lookups that pair facture-container rows for one
 * give-food place or for all of them, in both the current and the previous version.
 */
using Zennenex.Utility;
using System.Collections.Generic;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.Infrastructure.Enums;

namespace Zennenex.POS.PrintController
{
    public interface IPrintControllerContext {
        MultiFolderDataSet MultiFolderDataset { get; set; }
        MultiFolderDataSet MultiFolderDatasetPreviousVersion { get; set; }
        /// <summary>
        /// PrintMode and EditStatus are settable, so callers can change how an edited order is
        /// printed without reloading the datasets.
        /// </summary>
        KitchenPrinterEditedFactureMode PrintMode { get; set; }
        OrderEditStatus EditStatus { get; set; }
        bool IsEdited { get; }
        bool IsItemsEdited { get; }
        bool IsOnlyServiceEdited { get; }
        bool HasFacture { get; }
        int FactureCount { get; }
        bool HasFactureContainer { get; }
        List<int> FactureIds { get; set; }
        int FactureId { get; }
        bool IsDirectPrint { get; set; }
        ReportTexts ReportTexts { get; }
        List<int> ChangedWareGiveFoodPlaceIds { get; }
        bool NotifyKitchenOnChangedTable { get; set; }

        void Reload();
        void ReloadInvoiceReportTexts();
        void ReloadChangedWareGiveFoodPlaceIds();
        IEnumerable<MultiFolderDataSet.GIVE_FOOD_PLACERow> GetGiveFoodPlaces();
        IEnumerable<FactureContainerPair> GetGiveFoodPlaceFactureContainerPairs(int giveFoodPlaceId);
        IEnumerable<FactureContainerPair> GetGiveFoodPlaceFactureContainerPreviousVersionPairs(int giveFoodPlaceId);
        IEnumerable<FactureContainerPair> GetAllFactureContainerPairs();
        IEnumerable<FactureContainerPair> GetAllFactureContainerPreviousVersionPairs();
        /// <summary>
        /// GetPreviousRow and GetCurrentRow map one facture-container row between the two dataset
        /// versions in opposite directions.
        /// </summary>
        MultiFolderDataSet.FACTURE_CONTAINERRow GetPreviousRow(MultiFolderDataSet.FACTURE_CONTAINERRow currentRow);
        MultiFolderDataSet.FACTURE_CONTAINERRow GetCurrentRow(MultiFolderDataSet.FACTURE_CONTAINERRow previousRow);
    }
}
