using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.POS.Barcode;
using Zennenex.POS.PrintController.Accounting.DAL;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController : IDisposable
    {
        /// <summary>
        /// Prints the loaded invoices: on the custom report when CustomInvoice is set, otherwise on
        /// the receipt that lists every loaded invoice. Invoices without lines print nothing.
        /// </summary>
        public void PrintFacture(bool isUseDefault)
        {
            if (MultiFolderDataset.FACTURE.Rows.Count == 0 || MultiFolderDataset.FACTURE_CONTAINER.Rows.Count == 0)
                return;
            LoadSharedPrintData();
            if (Settings.CustomInvoice)
                PrintAccountingCustomFacture(isUseDefault);
            else
                PrintAccountingMixeddFacture();
        }

        /// <summary>
        /// Prints a saved reservation on the customer printer with the CustomReservation report
        /// beside the program; a reservation without items gets one placeholder line.
        /// </summary>
        public void PrintReservation(int id)
        {
            FactureOutputReservationDataSet dset = Datalayer.GetReservation(id);
            if (dset.RESERVATION_CONTAINER.Rows.Count == 0)
                dset.RESERVATION_CONTAINER.AddRESERVATION_CONTAINERRow(dset.RESERVATION.First(), 0, 0, 0.0, "رزرو", "", 0);

            if (customReservationReport == null)
                customReservationReport = new ReportDocument();
            if (!customReservationReport.IsLoaded)
            {
                string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!File.Exists(s + "\\CustomReservation.rpt"))
                {
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "فایل مربوط به چاپ رزرو وجود ندارد", "برای رفع مشکل با شرکت نمونه تماس بگیرید");
                    return;
                }
                customReservationReport.Load(s + "\\CustomReservation.rpt");
            }
            customReservationReport.SetDataSource(dset);

            string printerName = !CurrentSettings.UseMultipleCustomerPrinters ? CurrentSettings.OnePrinterSetAddresses
                : CurrentSettings.DefaultPrinterIs8cm ? CurrentSettings.MultiplePrinterSetAddresses1 : CurrentSettings.MultiplePrinterSetAddresses2;
            if (string.IsNullOrEmpty(printerName))
            {
                PrintDialog printDiag = new PrintDialog();
                if (printDiag.ShowDialog() != DialogResult.OK)
                    return;
                printerName = printDiag.PrinterSettings.PrinterName;
            }
            customReservationReport.PrintOptions.PrinterName = printerName;
            customReservationReport.PrintToPrinter(1, false, 0, 0);
        }

        /// <summary>
        /// Prints the parking-discount slip with the CustomBarcode report beside the program: a
        /// Code 128 barcode of data, the restaurant name, the discount (the third '-' part of data)
        /// and the date, FacturePrintCount times on every invoice printer.
        /// </summary>
        public void PrintStandardBarcode(string data, string restaurantName, string date)
        {
            MultiFolderDataset.Barcode.Rows.Clear();
            MultiFolderDataset.Barcode.AddBarcodeRow(new BarcodeGenerator().GenerateBarcodeType128(data).ImageResult);

            string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!File.Exists(s + "\\CustomBarcode.rpt"))
            {
                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "فایل مربوط به چاپ بارکد وجود ندارد", "برای رفع مشکل با شرکت نمونه تماس بگیرید");
                return;
            }
            var report = new ReportDocument();
            report.Load(s + "\\CustomBarcode.rpt");
            report.SetDataSource(MultiFolderDataset);
            ((TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtRestaurantInfo"]).Text = restaurantName;
            ((TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtLableBarCode"]).Text = data;
            ((TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtParkingDiscount"]).Text = Convert.ToDouble(data.Split('-')[2]).ToString("#,##");
            ((TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtDate"]).Text = date;

            foreach (string printer in Settings.FacturePrinterNames.Split(',', ';'))
            {
                string printerName = string.IsNullOrEmpty(printer.Trim()) ? Settings.DefaultPrinterName : printer;
                for (int i = 0; i < Settings.FacturePrintCount; i++)
                {
                    if (!IsPrinterAvailable(printerName))
                    {
                        Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine);
                        continue;
                    }
                    report.PrintOptions.PrinterName = printerName;
                    report.PrintToPrinter(1, false, 0, 0);
                }
            }
        }
    }
}
