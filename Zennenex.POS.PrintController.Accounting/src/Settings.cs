/*
 * Holds process-wide print, restaurant and order options as static properties. Other code assigns
 * them; nothing here loads or checks them. Until they are assigned, strings read as null, numbers
 * as 0 and flags as false. DefaultPrinterName is the only computed value: it queries the system
 * default printer on first read and keeps the result.
 */
using System.Drawing.Printing;

namespace Zennenex.POS.PrintController.Accounting
{
    public class Settings
    {
        /// <summary>
        /// Backing field for DefaultPrinterName. It stays null until the first read of that
        /// property.
        /// </summary>
        private static string defaultPrinterName;

        /// <summary>
        /// Like every setting below, this is shared by the whole process, so a change made by any
        /// caller is seen by all others.
        /// </summary>
        public static string ConnectionString { get; set; }
        public static string ZennenexPOSConfigFilePath { get; set; }
        public static string ZennenexPOSPrinterSettingFilePath { get; set; }
        public static string ZennenexPOSResourcesFilePath { get; set; }
        public static string AllOrderPrinterName { get; set; }
        public static string ServiceName0 { get; set; }
        public static string ServiceName1 { get; set; }
        public static string ServiceName2 { get; set; }
        public static int LeftMargin { get; set; }
        public static float PrintScale { get; set; }
        /// <summary>
        /// Stays 0 unless assigned, and this class does not limit its range.
        /// </summary>
        public static int FactureIDDigitCount { get; set; }
        public static bool MustPrintAddress { get; set; }
       

        public static bool PrintDuplicateWareMixOrder { get; set; }
        public static bool PrintMemberNameOnOrder { get; set; }
        public static bool DefaultPrinterIs8cm { get; set; }

        
       


        /// <summary>
        /// On first read, builds a PrintDocument and stores the printer name from its
        /// PrinterSettings. Later reads return the stored name, so a change of the system default
        /// printer made after that point is not picked up. If the query yields null, the next read
        /// queries again.
        /// </summary>
        public static string DefaultPrinterName
        {
            get
            {
                return defaultPrinterName ??
                   (defaultPrinterName = new PrintDocument().PrinterSettings.PrinterName);
            }
        }

        /// <summary>
        /// A single string; how it is split into several printer names is left to its readers.
        /// </summary>
        public static string FacturePrinterNames { get; set; }
        public static int FacturePrintCount { get; set; }
        public static string RestaurantName { get; set; }
        public static string RestaurantTel { get; set; }
        public static string RestaurantAddress { get; set; }
        public static string PrintFactureMessage { get; set; }
        public static bool ShowSumOnFacture { get; set; }
        public static bool CustomInvoice { get; set; }
        public static bool CustomOrder { get; set; }
        public static bool IsResetFactureDaily { get; set; }
        public static int ResetFactureFirstNumber { get; set; }
        public static int ResetFactureHour { get; set; }
        public static int MenuID { get; set; }
        public static int DefaultSaloonId { get; set; }
        public static bool JustPrintChangesOnOrder { get; set; }
        public static bool JustPrintChangesOnOrderOnlyQuantity { get; set; }
        public static bool PrintRegionNameOnFacture { get; set; }
        public static bool PrintFurtherPtintOnFacture { get; set; }
        public static string MixedOrderPrint { get; set; }
        public static bool PrintCreditCardInfoOnFacture { get; set; }
        public static bool PrintFactureDescriptionOnFacture { get; set; }
        public static bool PrintFactureId { get; set; }

        public static bool ShowProductDifference { get; set; }

        public static string LabelPrinterName { get; set; }

        public static int CustomInvoiceNumber { get; set; }

        public static bool PrintPayOffService0 { get; set; }
        public static bool PrintPayOffService1 { get; set; }

        public static bool PrintPayOffService2 { get; set; }
        public static bool FactureBackground { get; set; }

    

      

        /// <summary>
        /// Plain int with no validation here; it reads 0 until set.
        /// </summary>
        public static int MoneyUnit { get; set; }

        public static bool ReverseOrderPrintColorForSaloon { get; set; }
        public static bool ReverseOrderPrintColorForPackage { get; set; }
        public static bool ReverseOrderPrintColorForDelivery { get; set; }

        public static bool IsBarcodeScannerActive { get; set; }
        public static bool UsePersianFormat { get; set; }
        public static bool PrintAutoOrderForTablet { get; set; }

        public static bool ShowGuestCount { get; set; }
      
    }
}
