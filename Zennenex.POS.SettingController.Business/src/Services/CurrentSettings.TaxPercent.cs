using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Utility;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static partial class CurrentSettings
    {
        private static int _taxPercent;

        /// <summary>
        /// Tax percent of an invoice, applied when IsTaxEnabled is set; kept in the SETTINGS table
        /// </summary>
        public static int TaxPercent
        {
            get { return _taxPercent; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.TaxPercent, value))
                {
                    _taxPercent = value;
                }
            }
        }
    }
}
