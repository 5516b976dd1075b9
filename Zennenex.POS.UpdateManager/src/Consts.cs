/*
 * Holds process-wide paths, URLs, process names and file names as static strings. The update
 * server address comes from the appSettings key UpdateServerBaseAddress, with a built-in fallback
 * when the key is absent. The two upload URL templates are built from that address. Local download
 * and backup folders sit under the user's local application data folder. The URL templates carry
 * {0} and {1} placeholders that the server proxy fills with string.Format.
 */
using System;

namespace Zennenex.POS.UpdateManager
{
    public class Consts
    {
        public static string UpdateServerBaseAddress = System.Configuration.ConfigurationManager.AppSettings["UpdateServerBaseAddress"] ?? "http://api.update-server.example";
        /// <summary>
        /// Static initializers run in declaration order, so this template captures the base address
        /// once; reassigning UpdateServerBaseAddress later changes createClient's address but not
        /// this one. {0} is the customer id and {1} the current version.
        /// </summary>
        public static string UploadCustomFileUrlTemplate = UpdateServerBaseAddress + "/FileUpload/UploadCustomFile?offlineCustomerId={0}&currentVersion={1}";
        /// <summary>
        /// {0} is the customer id and {1} the file name the server returns after an upload.
        /// </summary>
        public static string UploadedCustomFileUrl = UpdateServerBaseAddress + "/OfflineCustomerFiles/{0}/{1}";

        public static string DownloadFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Temp\Zennenex\Update\Versions";
        public static string CustomFileFolderName = "Custom Files";
        public static string UpgradeBackupFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Temp\Zennenex\Update\Backup";
        public static string CurrentUserRootPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        public static string DatabaseBackupFolderName = "Database";
        public static string ZennenexPOSBackupFolderName = "Zennenex POS Accounting";

        public static string ZennenexPOSProcessName = "LORVIRO";
        public static string CallerIdProcessName = "Zennenex.CallerId.Service.exe";

        public static string MainAssemblyFileName = "LORVIRO.exe";
        public static string ConfigFileName = "LORVIRO.exe.config";
        public static string LogoFileName = "Ralnozo.resources.lorviro";
        public static string CfgFileName = "LORVIRO.cfg";
        public static string CustomOrderFileName = "CustomOrder.rpt";
        public static string CustomInvoice1FileName = "CustomInvoice1.rpt";
        public static string CustomInvoice2FileName = "CustomInvoice2.rpt";
        public static string CustomReservationFileName = "CustomReservation.rpt";
        public static string CustomBarcodeFileName = "CustomBarcode.rpt";
        public static string CustomInvoice0FileName = "CustomInvoice.rpt";
        public static string UpdaterProgramFileName = "Zennenex POS Update Manager.exe";
        public static string UpdateManagerLogFilePath = "UpgradeManagerLog.txt";
        public static string UpgradeLogFileName = "UpgradeLog.txt";
    }
}
