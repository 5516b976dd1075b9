/*
 * Holds the result of parsing a mixed-order token: a printer name, a set of give-food-place ids
 * and two flags. It decides whether a facture container row may go to that printer. Service-type
 * control starts off and saloon control starts on, and the two methods only move each flag one
 * way.
 */
using System;
using System.Linq;
using System.Reflection;
using static Zennenex.POS.PrintController.BaseClasses.MultiFolderDataSet;

namespace Zennenex.POS.PrintController
{
    public class MixedOrderTokenParseResult
    {
        private string _printerName;
        public void EnableControlServiceType()
        {
            controlServiceType = true;
        }
        public void DisableControlSaloon()
        {
            controlSaloon = false;
        }
        public bool controlServiceType { get; private set; }
        public bool controlSaloon { get; private set; } = true;
        public int[] giveFoodPlaceIds { get; set; }
        public string printerName
        {
            get
            {
                return _printerName;
            }
            set
            {
                // Stores the trimmed value, so spaces around the name in the token are dropped.
                _printerName = value.Trim();
            }
        }
        public bool AllowsPrinting(FACTURE_CONTAINERRow row)
        {
            try
            {
                // All four conditions must hold. Example: ids {2, 5}, both flags true and the
                // ware's place id 5 gives true; the same row with saloon control disabled gives
                // false. Any exception, such as unset ids, is logged and treated as false.
                return
                    controlServiceType &&
                    controlSaloon &&
                    !row.WARERow.IsGIVE_FOOD_PLACE_IDNull() &&
                    giveFoodPlaceIds.Contains(row.WARERow.GIVE_FOOD_PLACE_ID);
            }
            catch (Exception ex)
            {
                Zennenex.Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool AllowsPrinting(FactureContainerPair pair)
        {
            // Checks the current version, falling back to the previous one when the current is
            // null.
            return AllowsPrinting(pair.CurrentVersion ?? pair.PreviousVersion);
        }
    }
}
