/*
 * Drives printing of kitchen orders, invoices, reservations, barcodes and labels. Each job is a
 * strategy object, and every strategy runs through one wrapper that logs and shows errors. All
 * strategies share one context object that the constructors create and fill. Order printing sets
 * the edit status and print mode on the context, reloads the changed place ids and report texts,
 * then takes the custom or standard path. Each path prints an integrated ticket, one ticket per
 * give-food place and, when configured, a mixed ticket. Invoice printing reloads the dataset,
 * drops zero-quantity container rows and picks a strategy by the custom-invoice setting and the
 * facture count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.PrintController.DAL;
using Zennenex.POS.PrintController.Strategies;
using Zennenex.POS.SettingController.Business;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.PrintController
{
    public class PrintController
    {
        /// <summary>
        /// Shared by every strategy built in this class. It is created by the parameterless
        /// constructor, and every other constructor chains to that one, so it is set once
        /// construction finishes.
        /// </summary>
        private IPrintControllerContext context;
        public IPrintControllerContext GetContext()
        { return context; }

        #region Private Methods

        /// <summary>
        /// Any exception is logged and shown in an error dialog with the strategy's ToString text
        /// and the outer and inner messages, then swallowed. This lets the loops below continue
        /// with the next ticket after one fails.
        /// </summary>
        private void PrintStrategy(IPrintStrategy strategy)
        {
            try
            {
                strategy.Print();
            }
            catch (Exception exception)
            {
                LoggerHelper.Log(exception, context, MethodBase.GetCurrentMethod());
              Messageboxes.ErrorMessageBox("خطای پرینتر",
                    "مشکلی در پرینت به وجود آمد",$"{strategy}\r\n{exception.Message}\r\n{exception.InnerException?.Message}");
            }
        }
        /// <summary>
        /// Returns the strategy's print text instead of sending it to a printer. Report texts are
        /// reloaded on the strategy's own context, not on this controller's. On failure the error
        /// is logged with this controller's context, the dialog is shown and an empty string is
        /// returned.
        /// </summary>
        public string GetPrintStrategyPacketPcString64(IPrintStrategy strategy)
        {
            try
            {
                strategy.Context.ReloadInvoiceReportTexts();
                return strategy.GetPrintString();
            }
            catch (Exception exception)
            {
                LoggerHelper.Log(exception, context, MethodBase.GetCurrentMethod());
                Messageboxes.ErrorMessageBox("خطای پرینتر",
                    "مشکلی در پرینت به وجود آمد", $"{strategy}\r\n{exception.Message}\r\n{exception.InnerException?.Message}");
                return "";
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps the single id in a list so the list constructor loads the context.
        /// </summary>
        public PrintController(int factureId) : this(new List<int> { factureId })
        { }

        /// <summary>
        /// The edit status is set after the list constructor has loaded data, and before the two
        /// reloads, the same order PrintOrder uses.
        /// </summary>
        public PrintController(int factureId, OrderEditStatus orderEditStatus) : this(new List<int> { factureId })
        {
            context.EditStatus = orderEditStatus;
            context.ReloadChangedWareGiveFoodPlaceIds();
            context.ReloadInvoiceReportTexts();
        }

        public PrintController()
        {
            context = new PrintControllerContext();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the context exists, then calls Reload
        /// with the ids already assigned.
        /// </summary>
        public PrintController(List<int> factureIDs) : this()
        {
            context.FactureIds = factureIDs;
            context.Reload();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// When items were edited, the print mode comes from the configured edited-facture setting;
        /// otherwise it is CurrentVersion. Status and mode are written before the container check,
        /// so they stay on the context even when false is returned and nothing prints.
        /// </summary>
        public bool PrintOrder(OrderEditStatus status, bool isFromAndroid)
        {
            context.EditStatus = status;
            context.PrintMode = context.IsItemsEdited ? Settings.KitchenPrinterEditedFactureMode : KitchenPrinterEditedFactureMode.CurrentVersion;

            if (!context.HasFactureContainer)
                return false;
            context.ReloadChangedWareGiveFoodPlaceIds();
            context.ReloadInvoiceReportTexts();
            SelectPrintOrderType(isFromAndroid);
            return true;
        }

        /// <summary>
        /// Does nothing unless the setting is on. It forces CurrentVersion mode and raises the
        /// context flag for the strategies, then dispatches like an order. Unlike PrintOrder, it
        /// does not check for containers and does not reload place ids or texts.
        /// </summary>
        public void NotifyKitchenOnChangedTable(bool isFromAndroid)
        {
            if (!Services.CurrentSettings.NotifyKitchenOnChangedTable)
                return;
            context.PrintMode = KitchenPrinterEditedFactureMode.CurrentVersion;
            context.NotifyKitchenOnChangedTable = true;
            SelectPrintOrderType(isFromAndroid);
        }

        /// <summary>
        /// The custom path asks for confirmation only on a ServiceKindEdit status. The standard
        /// path asks only when just the service was edited and isFromAndroid is false. A No answer
        /// prints nothing. Example: standard mode, IsOnlyServiceEdited true, isFromAndroid true, so
        /// it prints without asking.
        /// </summary>
        public void SelectPrintOrderType(bool isFromAndroid)
        {
            if (Settings.CustomOrder)
            {
                if (context.EditStatus == OrderEditStatus.ServiceKindEdit)
                {
                    if (PrintOrder_AskResendNonProductionEditedPrint())
                        PrintCustomOrder_All();
                    return;
                }

                PrintCustomOrder_All();
            }
            else
            {
                if (context.IsOnlyServiceEdited && !isFromAndroid)
                {
                    if (PrintOrder_AskResendNonProductionEditedPrint())
                        PrintStandardOrder_All();
                    return;
                }

                PrintStandardOrder_All();
            }
        }

        
        #region Printing Facture 
        public void SetIsDirectPrint(bool value)
        {
            context.IsDirectPrint = value;
        }

        /// <summary>
        /// Reloads the dataset for the current ids, then removes zero-quantity containers before
        /// the checks, so those rows never reach a strategy. The custom-invoice setting wins
        /// regardless of count. Otherwise one facture uses the standard strategy, more than one
        /// uses the mixed strategy, and a count below one prints nothing.
        /// </summary>
        public void PrintFacture(bool isUseDefault = false)
        {
            context.MultiFolderDataset = Datalayer.GetMultiFolderDataset(context.FactureIds);
            RemoveEmptyFactureContainers();
            context.ReloadInvoiceReportTexts();
            if (!context.HasFacture)
                return;
            if (!context.HasFactureContainer)
                return;
            if (Settings.CustomInvoice)
            {
                PrintStrategy(new CustomFacturePrintStrategy(context, isUseDefault));
                return;
            }

            if (context.FactureCount == 1)
            {
                PrintStrategy(new StandardFacturePrintStrategy(context));
                return;
            }

            if (context.FactureCount > 1)
                PrintStrategy(new StandardMixedFacturePrintStrategy(context));
        }
        #endregion

        public void PrintReservation(int id)
        {
            PrintStrategy(new ReservationPrintStrategy(context, id));
        }

        public void PrintStandardBarcode(string data, string restaurantName, string date)
        {
            PrintStrategy(new BarcodePrintStrategy(context, data, restaurantName, date));
        }
        
        #endregion
        
        public void PrintLabel()
        {
            PrintStrategy(new LabelPrintStrategy(context));
        }

        #region Private Methods

        /// <summary>
        /// Shows a Yes/No warning dialog and returns true only for Yes.
        /// </summary>
        private bool PrintOrder_AskResendNonProductionEditedPrint()
        {
            return MessageBox.Show(
                       "با توجه به اینکه تغییرات شما در محصولات نبوده ، آیا می خواهید سفارش مجدداً به آشپزخانه ارسال شود ؟ ",
                       "چاپ مجدد", MessageBoxButtons.YesNo,
                       MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Containers are reset or pruned first, so the integrated, per-place and mixed tickets all
        /// read the same adjusted rows.
        /// </summary>
        private void PrintCustomOrder_All()
        {
            UpdateUnchangedFactureContainersForCustomOrder(context.PrintMode);
            PrintCustomOrder_Integrated();
            PrintCustomOrder_GiveFoodPlaces();
            PrintCustomOrder_Mixed();
        }

        private void PrintCustomOrder_GiveFoodPlaces()
        {
            // An edited order prints only the places whose wares changed. An unedited one prints
            // every distinct place present in the current rows.
            if (context.IsItemsEdited)
            {
                foreach (var giveFoodPlaceId in context.ChangedWareGiveFoodPlaceIds)
                {
                    PrintStrategy(new PlaceCustomOrderPrintStrategy(context, giveFoodPlaceId));
                }
            }
            else
            {
                foreach (var giveFoodPlaceId in GetCurrentOrderGiveFoodPlaceIds())
                {
                    PrintStrategy(new PlaceCustomOrderPrintStrategy(context, giveFoodPlaceId));
                }
            }
        }
        private void PrintCustomOrder_Integrated()
        {
                PrintStrategy(new IntegratedCustomOrderPrintStrategy(context));
        }
        private void PrintCustomOrder_Mixed()
        {
            // The mixed ticket is printed only when the MixedOrderPrint setting is not blank.
            if (!string.IsNullOrWhiteSpace(Settings.MixedOrderPrint))
                PrintStrategy(new MixedCustomOrderPrintStrategy(context));
        }

        private void PrintStandardOrder_All()
        {
            PrintStandardOrder_Integrated();
            PrintStandardOrder_GiveFoodPlaces();
            PrintStandardOrder_Mixed();
        }

        private void PrintStandardOrder_Integrated()
        {
            // The strategy class is chosen by print mode. A mode outside these four prints no
            // integrated ticket.
            switch (context.PrintMode)
            {
                case KitchenPrinterEditedFactureMode.OldVersion:
                    PrintStrategy(new DefaultModeIntegratedOrderPrintStrategy(context));
                    break;
                case KitchenPrinterEditedFactureMode.QuantityDifference:
                    PrintStrategy(new QuantityDifferenceModeIntegratedOrderPrintStrategy(context));
                    break;
                case KitchenPrinterEditedFactureMode.NewItemsOnly:
                    PrintStrategy(new NewItemsOnlyModeIntegratedOrderPrintStrategy(context));
                    break;
                case KitchenPrinterEditedFactureMode.CurrentVersion:
                    PrintStrategy(new CurrentVersionModeIntegratedOrderPrintStrategy(context));
                    break;
            }
        }


        private void PrintStandardOrder_GiveFoodPlaces()
        {
            // One ticket per give-food place row the context returns, with the strategy class
            // picked by mode for each row.
            foreach (var giveFoodPlaceRow in context.GetGiveFoodPlaces())
            {
                
                switch (context.PrintMode)
                {
                    case KitchenPrinterEditedFactureMode.OldVersion:
                        PrintStrategy(new DefaultModePlaceOrderPrintStrategy(context,
                            giveFoodPlaceRow.GIVE_FOOD_PLACE_ID));
                        break;
                    case KitchenPrinterEditedFactureMode.QuantityDifference:
                        PrintStrategy(new QuantityDifferenceModePlaceOrderPrintStrategy(context,
                            giveFoodPlaceRow.GIVE_FOOD_PLACE_ID));
                        break;
                    case KitchenPrinterEditedFactureMode.NewItemsOnly:
                        PrintStrategy(new NewItemsOnlyModePlaceOrderPrintStrategy(context,
                            giveFoodPlaceRow.GIVE_FOOD_PLACE_ID));
                        break;
                    case KitchenPrinterEditedFactureMode.CurrentVersion:
                        PrintStrategy(new CurrentVersionModePlaceOrderPrintStrategy(context,
                            giveFoodPlaceRow.GIVE_FOOD_PLACE_ID));
                        break;
                }
            }
        }

        private void PrintStandardOrder_Mixed()
        {
            // Same blank-setting rule as the custom mixed ticket, with the strategy chosen by
            // print mode.
            if (!string.IsNullOrWhiteSpace(Settings.MixedOrderPrint))
            {
                switch (context.PrintMode)
                {
                    case KitchenPrinterEditedFactureMode.OldVersion:
                        PrintStrategy(new DefaultModeMixedOrderPrintStrategy(context));
                        break;
                    case KitchenPrinterEditedFactureMode.QuantityDifference:
                        PrintStrategy(new QuantityDifferenceModeMixedOrderPrintStrategy(context));
                        break;
                    case KitchenPrinterEditedFactureMode.NewItemsOnly:
                        PrintStrategy(new NewItemsOnlyModeMixedOrderPrintStrategy(context));
                        break;
                    case KitchenPrinterEditedFactureMode.CurrentVersion:
                        PrintStrategy(new CurrentVersionModeMixedOrderPrintStrategy(context));
                        break;
                }
            }
        }

        private void RemoveEmptyFactureContainers()
        {
            // The matching rows are copied to an array first, because removing rows while still
            // enumerating the query over the same table would change the collection mid-loop.
            // Example: quantities 2, 0 and -1 leave only the row with 2.
            var deletedRows =
                context.MultiFolderDataset.FACTURE_CONTAINER.Where(x => x.FACTURE_CONTAINER_WARE_QUANTITY_VC <= 0)
                    .ToArray();

            foreach (var deletedRow in deletedRows)
            {
                context.MultiFolderDataset.FACTURE_CONTAINER.RemoveFACTURE_CONTAINERRow(deletedRow);
            }
        }

        private void UpdateUnchangedFactureContainersForCustomOrder(KitchenPrinterEditedFactureMode kitchenPrinterEditedFactureMode)
        {
            // For an unedited order, every row's changed flag is cleared.
            if (!context.IsItemsEdited)
            {
                foreach (var factureContainerRow in context.MultiFolderDataset.FACTURE_CONTAINER)
                {
                    factureContainerRow.FACTURE_CONTAINER_IS_CHANGED_BL = false;
                }
            }
            else if (Settings.KitchenPrinterOnlyPrintDifferences || context.PrintMode == KitchenPrinterEditedFactureMode.NewItemsOnly)
            {
                foreach (var factureContainerRow in context.MultiFolderDataset.FACTURE_CONTAINER.ToArray())
                {
                    if (factureContainerRow.FACTURE_CONTAINER_IS_CHANGED_BL)
                        continue;

                    factureContainerRow.Delete();
                    context.MultiFolderDataset.FACTURE_CONTAINER.RemoveFACTURE_CONTAINERRow(factureContainerRow);
                }
            }
        }

        #endregion

        #region Context Generation
        /// <summary>
        /// Yields distinct place ids for rows that are not deleted, have a positive quantity and
        /// have a ware with a place id. Example: wares mapped to places 4, 4 and 7 yield 4 and 7.
        /// The query runs lazily, each time it is enumerated.
        /// </summary>
        private IEnumerable<int> GetCurrentOrderGiveFoodPlaceIds()
        {
            return
                context.MultiFolderDataset.FACTURE_CONTAINER
                    .Where(x => x.RowState != System.Data.DataRowState.Deleted
                    && x.FACTURE_CONTAINER_WARE_QUANTITY_VC > 0
                    && !x.WARERow.IsGIVE_FOOD_PLACE_IDNull())
                    .Select(x => x.WARERow.GIVE_FOOD_PLACE_ID)
                    .Distinct();
        }
        #endregion
    }
}
