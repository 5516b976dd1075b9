/*
 * Gives the print code a static view of the application settings. Nearly every property reads
 * Services.CurrentSettings again on each access, so it returns whatever that shared object holds
 * at that moment instead of a snapshot. FacturePrinterNames and CustomInvoiceNumber also write
 * back to that object, so their setters change the value for every other reader.
 * DefaultPrinterName is the one value cached here.
 */
using Zennenex.POS.SettingController.Business;
using Zennenex.Utility;
using System.Drawing.Printing;
using Zennenex.Infrastructure.Enums;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.PrintController
{
    public class Settings
    {
        public const int MenuID = 1;
        /// <summary>
        /// Holds the cached default printer name; it stays null until DefaultPrinterName is first
        /// read.
        /// </summary>
        private static string defaultPrinterName;

        /// <summary>
        /// Delegates to ConnectionUtility on every read, so no copy is kept here.
        /// </summary>
        public static string ConnectionString => ConnectionUtility.ConnectionString;

        public static string AllOrderPrinterName => Services.CurrentSettings.AllOrderPrinterName;
        public static string ServiceName0 => Services.CurrentSettings.ServiceName0;
        public static string ServiceName1 => Services.CurrentSettings.ServiceName1;
        public static string ServiceName2 => Services.CurrentSettings.ServiceName2;
        public static int LeftMargin => Services.CurrentSettings.LeftMargin;
        public static float PrintScale => Services.CurrentSettings.PrintScale;
        /// <summary>
        /// The name here differs from the setting it reads (FactureNumberDigitCount), as with
        /// ResetFactureHour, PrintFactureDescriptionOnFacture and ShowGuestCount below, so search
        /// by the setting name when tracing a value.
        /// </summary>
        public static int FactureIDDigitCount => Services.CurrentSettings.FactureNumberDigitCount;
        public static bool MustPrintAddress => Services.CurrentSettings.MustPrintAddress;
        public static bool PrintDuplicateWareMixOrder => Services.CurrentSettings.PrintDuplicateWareMixOrder;
        public static bool DefaultPrinterIs8cm => Services.CurrentSettings.DefaultPrinterIs8cm;
        /// <summary>
        /// A new PrinterSettings starts out pointing at the system default printer. Its name is
        /// taken on first read and then kept for the life of the process, so a later change of the
        /// Windows default printer is not seen.
        /// </summary>
        public static string DefaultPrinterName => defaultPrinterName ?? (defaultPrinterName = new PrinterSettings().PrinterName);
        
        /// <summary>
        /// The setter writes straight into the shared settings object, so every later read of this
        /// property sees the new string at once.
        /// </summary>
        public static string FacturePrinterNames
        {
            get { return Services.CurrentSettings.InvoicePrinters; }
            set { Services.CurrentSettings.InvoicePrinters = value; }
        }
       
        public static int FacturePrintCount => Services.CurrentSettings.PrintFactureCount;
        public static string RestaurantName => Services.CurrentSettings.RestaurantName;
        public static string RestaurantTel => Services.CurrentSettings.RestaurantTel;
        public static string RestaurantAddress => Services.CurrentSettings.RestaurantAddress;
        public static string PrintFactureMessage => Services.CurrentSettings.FactureMessage;
        public static bool ShowSumOnFacture => Services.CurrentSettings.ShowSumOnFacture;
        public static bool CustomInvoice => Services.CurrentSettings.CustomInvoice;
        public static bool CustomOrder => Services.CurrentSettings.CustomOrder;
        public static bool IsResetFactureDaily => Services.CurrentSettings.IsResetFactureDaily;
        public static int ResetFactureFirstNumber => Services.CurrentSettings.ResetFactureFirstNumber;
        /// <summary>
        /// Reads the ResetFactureIdHour setting.
        /// </summary>
        public static int ResetFactureHour => Services.CurrentSettings.ResetFactureIdHour;
        public static int DefaultSaloonId => Services.CurrentSettings.DefaultSaloonId;
        public static bool KitchenPrinterOnlyPrintDifferences => Services.CurrentSettings.KitchenPrinterOnlyPrintDifferences;
        public static KitchenPrinterEditedFactureMode KitchenPrinterEditedFactureMode => Services.CurrentSettings.KitchenPrinterEditedFactureMode;
        public static bool PrintRegionNameOnFacture => Services.CurrentSettings.PrintRegionNameOnFacture;
        public static bool ShowReprintFactureHeader => Services.CurrentSettings.ShowReprintFactureHeader;
        public static string MixedOrderPrint => Services.CurrentSettings.MixedOrderPrint;
        public static bool PrintCreditCardInfoOnFacture => Services.CurrentSettings.PrintCreditCardInfoOnFacture;
        /// <summary>
        /// Reads the setting named PrintFactureDescriptionOfFacture.
        /// </summary>
        public static bool PrintFactureDescriptionOnFacture => Services.CurrentSettings.PrintFactureDescriptionOfFacture;
        public static bool PrintFactureId => Services.CurrentSettings.PrintFactureId;
        public static string LabelPrinterName => Services.CurrentSettings.LabelPrinterName;

        /// <summary>
        /// This is read and write like FacturePrinterNames; assigning it changes
        /// CurrentSettings.CustomInvoiceNumber for every caller.
        /// </summary>
        public static int CustomInvoiceNumber
        {
            get { return Services.CurrentSettings.CustomInvoiceNumber; }
            set { Services.CurrentSettings.CustomInvoiceNumber = value; }
        }

        public static bool PrintPayOffService0 => Services.CurrentSettings.PrintPayOffService0;
        public static bool PrintPayOffService1 => Services.CurrentSettings.PrintPayOffService1;
        public static bool PrintPayOffService2 => Services.CurrentSettings.PrintPayOffService2;

        public static bool FactureBackground => Services.CurrentSettings.FactureBackground;

        public static int MoneyUnit => Services.CurrentSettings.MoneyUnit;
        public static bool ReverseOrderPrintColorForSaloon => Services.CurrentSettings.ReverseOrderPrintColorForSaloon;
        public static bool ReverseOrderPrintColorForPackage => Services.CurrentSettings.ReverseOrderPrintColorForPackage;
        public static bool ReverseOrderPrintColorForDelivery => Services.CurrentSettings.ReverseOrderPrintColorForDelivery;
        public static bool IsBarcodeScannerActive => Services.CurrentSettings.IsBarcodeScannerActive;
        /// <summary>
        /// ChangeRegionalFormat reads this once, in its constructor.
        /// </summary>
        public static bool UsePersianFormat => Services.CurrentSettings.UsePersianFormat;
        public static bool PrintAutoOrderForTablet => Services.CurrentSettings.PrintAutoOrderForTablet;
        /// <summary>
        /// Reads the GuestCountIsChecked setting.
        /// </summary>
        public static bool ShowGuestCount => Services.CurrentSettings.GuestCountIsChecked;
    }
}
