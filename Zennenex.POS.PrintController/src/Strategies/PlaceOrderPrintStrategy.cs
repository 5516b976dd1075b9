/*
 * Prints the order lines for one give-food place on that place's printers. Print builds the
 * control and the colors, selects rows for the place, fills the lines, then adds a footer that
 * names the other places when the facture spans more than one. It returns false when the place has
 * no rows, and nothing is printed in that case.
 */
using System;
using System.Linq;
using Zennenex.Utility.RalnozoMessageBox;

namespace Zennenex.POS.PrintController.Strategies
{
    public abstract class PlaceOrderPrintStrategy<T> : PrintableUserControlPrintStrategy<T>
        where T : IPrintableOrderUserControl
    {
        /// <summary>
        /// Read by subclasses to build their place-bound row selection.
        /// </summary>
        protected int giveFoodPlaceId;
        public PlaceOrderPrintStrategy(IPrintControllerContext context, int giveFoodPlaceId)
            : base(context)
        {
            this.giveFoodPlaceId = giveFoodPlaceId;
        }

        public override bool Print()
        {
            Initialize();
            SetNagativeColor();


            SelectAffectedFactureContainers();

            if (newWareNameList.Count == 0)
                return false;

            SetPrintableUserControlFactureContainerTexts();

            SetFooter();

            SendAllToPrinters();

            return true;
        }

        /// <summary>
        /// With places A (1), B (2) and C (3) and giveFoodPlaceId 2, the label is built from "A -
        /// C". The result is also stored in the shared Context.ReportTexts.strFacMixedFlag, and a
        /// single place clears it to an empty string.
        /// </summary>
        protected void SetFooter()
        {
            var giveFoodPlaces = Context.GetGiveFoodPlaces();
            if (giveFoodPlaces.Count() > 1)
            {
                string userSelectedPlaceNames = string.Join(" - ", giveFoodPlaces.Where(x => x.GIVE_FOOD_PLACE_ID != giveFoodPlaceId).Select(x => x.GIVE_FOOD_PLACE_NAME_VC));
                Context.ReportTexts.strFacMixedFlag = "فیش مختلط ( " + userSelectedPlaceNames + " )";
            }
            else
            {
                Context.ReportTexts.strFacMixedFlag = "";
            }
            orderPrintableUserControl.MixedFactorFlag = Context.ReportTexts.strFacMixedFlag;
        }

        protected void SendAllToPrinters()
        {
            // Names are passed exactly as split, with no trimming, so a space after a separator
            // stays part of the printer name.
            var printerNameList = PrinterHelper.GetPrinterNamesOfGiveFoodPlace(Context.MultiFolderDataset, giveFoodPlaceId);
            foreach (string printerName in printerNameList.Split(new char[] { ',', ';' }))
            {
                try
                {
                    SendOneToPrinter(printerName);
                }
                catch (Exception ex)
                {
                    // A failing printer is logged and the loop moves on to the next one.
                    Ralnozo.Logging.LogError("PlaceOrderPrintStrategy: Error when printing order \n" + ex.ToString());
                }
            }
        }
    }
}
