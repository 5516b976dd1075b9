using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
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
            // Returning here when either table is empty also keeps the mixed receipt, which reads
            // FACTURE[0] without checks, from running with no order rows.
            if (MultiFolderDataset.FACTURE.Rows.Count == 0 || MultiFolderDataset.FACTURE_CONTAINER.Rows.Count == 0)
                return;
            LoadSharedPrintData();
            if (Settings.CustomInvoice)
                PrintAccountingCustomFacture(isUseDefault);
            else
                PrintAccountingMixedFacture();
        }

        /// <summary>
        /// Prints a saved reservation on the customer printer with the CustomReservation report
        /// beside the program; a reservation without items gets one placeholder line.
        /// </summary>
        public void PrintReservation(int id)
        {
            FactureOutputReservationDataSet dset = Datalayer.GetReservation(id);
            // First() throws when the dataset has no RESERVATION row, so the reservation header
            // must exist even when it has no items.
            if (dset.RESERVATION_CONTAINER.Rows.Count == 0)
                dset.RESERVATION_CONTAINER.AddRESERVATION_CONTAINERRow(dset.RESERVATION.First(), 0, 0, 0.0, "رزرو", "", 0);

            // The report is kept in a field and read from disk only once. Later calls reuse it and
            // only replace its data source.
            if (customReservationReport == null)
                customReservationReport = new ReportDocument();
            if (!customReservationReport.IsLoaded)
            {
                string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The report file must sit in the folder of the executing assembly. Without it, an
                // error box is shown and nothing prints.
                if (!File.Exists(s + "\\CustomReservation.rpt"))
                {
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "فایل مربوط به چاپ رزرو وجود ندارد", "برای رفع مشکل با شرکت نمونه تماس بگیرید");
                    return;
                }
                customReservationReport.Load(s + "\\CustomReservation.rpt");
            }
            customReservationReport.SetDataSource(dset);

            // With one customer printer, OnePrinterSetAddresses is used. With several, an 8 cm
            // default picks address 1 and any other default picks address 2.
            string printerName = !CurrentSettings.UseMultipleCustomerPrinters ? CurrentSettings.OnePrinterSetAddresses
                : CurrentSettings.DefaultPrinterIs8cm ? CurrentSettings.MultiplePrinterSetAddresses1 : CurrentSettings.MultiplePrinterSetAddresses2;
            if (string.IsNullOrEmpty(printerName))
            {
                PrintDialog printDiag = new PrintDialog();
                // Cancelling the dialog prints nothing.
                if (printDiag.ShowDialog() != DialogResult.OK)
                    return;
                printerName = printDiag.PrinterSettings.PrinterName;
            }
            customReservationReport.PrintOptions.PrinterName = printerName;
            // One copy, not collated, with start and end page 0 so that every page prints.
            customReservationReport.PrintToPrinter(1, false, 0, 0);
        }
    }
}
