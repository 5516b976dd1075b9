/*
 * Keeps process-wide customer, invoice, order, backup and version settings in static properties
 * that read their defaults until LoadSettings runs. LoadSettings fills them from three sources:
 * values from SettingsRepository looked up by numeric key, flags from the config file at
 * Settings.ConfigFilePath, and the version from VersionRepository.
 */
using Zennenex.POS.UpdateManager.DataTier;
using Zennenex.POS.UpdateManager.Utilities;

namespace Zennenex.POS.UpdateManager.Business
{
    public class ZennenexPosSettingsManager
    {
        #region Properties
        public static string CustomerId { get; set; }
        public static string CustomerName { get; set; }
        /// <summary>
        /// True if any of the three invoice flags is set; after LoadSettings only flags 1 and 2 can
        /// make it true.
        /// </summary>
        public static bool UsesCustomInvoice
        {
            get
            {
                return UsesCustomInvoice0 || UsesCustomInvoice1 || UsesCustomInvoice2;
            }
        }
        public static bool UsesCustomInvoice0 { get; internal set; }
        public static bool UsesCustomInvoice1 { get; internal set; }
        public static bool UsesCustomInvoice2 { get; internal set; }
        public static bool UsesCustomOrder { get; internal set; }
        public static string DatabaseBackupPath { get; internal set; }
        public static string DatabaseVersion { get; set; }
        #endregion
        internal static void LoadSettings()
        {
            var settingsRepository = new SettingsRepository();
            var allSettings = settingsRepository.GetAllSettings();

            CustomerId = allSettings[108];
            CustomerName = allSettings[16];

            UsesCustomInvoice0 = false;
            // OnePrinterSetCustomInvoice picks which key counts: when false, CustomInvoice
            // decides; when true, MultiplePrinterSetsCustomInvoice1 does. Example: true, true,
            // false gives false. Missing keys read as false.
            UsesCustomInvoice1 =
                (!ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "OnePrinterSetCustomInvoice", false) &&
                ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "CustomInvoice", false))
                ||
                (ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "OnePrinterSetCustomInvoice", false) &&
                ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "MultiplePrinterSetsCustomInvoice1", false));
            // Only ever true when OnePrinterSetCustomInvoice is true.
            UsesCustomInvoice2 =
                ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "OnePrinterSetCustomInvoice", false) &&
                ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "MultiplePrinterSetsCustomInvoice2", false);
            UsesCustomOrder = ConfigFileUtility.GetBoolValue(Settings.ConfigFilePath, "CustomOrder", false);

            // A missing BackupsPath key leaves an empty string.
            DatabaseBackupPath = ConfigFileUtility.GetStringValue(Settings.ConfigFilePath, "BackupsPath", "");

            var versionRepository = new VersionRepository();
            DatabaseVersion = versionRepository.GetVersion();
        }
    }
}
