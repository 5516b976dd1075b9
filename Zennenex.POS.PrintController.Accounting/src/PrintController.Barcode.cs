using System;
using System.IO;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using Zennenex.POS.Barcode;

namespace Zennenex.POS.PrintController.Accounting
{
    public partial class PrintController
    {
        /// <summary>
        /// Prints the Code 128 barcode slip (CustomBarcode.rpt) on every facture printer: data is
        /// "shop-date-discount", the third part the discount amount shown under the barcode.
        /// </summary>
        public void PrintStandardBarcode(string data, string restaurantName, string date)
        {
            try
            {
                BarcodeResult result = new BarcodeGenerator().GenerateBarcodeType128(data);
                // Only this call's barcode row may be in the table, or an earlier call's image
                // would print too.
                MultiFolderDataset.Barcode.Rows.Clear();
                MultiFolderDataset.Barcode.AddBarcodeRow(result.ImageResult);

                string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // A missing report file shows a message and returns without printing or throwing.
                if (!File.Exists(s + "\\CustomBarcode.rpt"))
                {
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "فایل مربوط به چاپ بارکد وجود ندارد", "برای رفع مشکل با شرکت نمونه تماس بگیرید");
                    return;
                }
                var report = new ReportDocument();
                report.Load(s + "\\CustomBarcode.rpt");
                report.SetDataSource(MultiFolderDataset);

                // Data "A1-X-25000" gives a discount text of "25,000". A discount of 0 formats as
                // an empty string under "#,##". Data with fewer than three parts throws, and the
                // handler below catches it.
                var section = report.ReportDefinition.Sections[1];
                ((TextObject)section.ReportObjects["txtRestaurantInfo"]).Text = restaurantName;
                ((TextObject)section.ReportObjects["txtLableBarCode"]).Text = data;
                ((TextObject)section.ReportObjects["txtParkingDiscount"]).Text = Convert.ToDouble(data.Split('-')[2]).ToString("#,##");
                ((TextObject)section.ReportObjects["txtDate"]).Text = date;
                report.Refresh();

                // Both ',' and ';' separate printer names. A blank entry, such as an empty setting
                // or a trailing comma, falls back to the default printer.
                foreach (string printerName in Settings.FacturePrinterNames.Split(',', ';'))
                {
                    string pn = string.IsNullOrEmpty(printerName.Trim()) ? Settings.DefaultPrinterName : printerName.Trim();
                    // Each printer gets FacturePrintCount copies, one per loop pass. A count of 0
                    // prints nothing. A missing printer shows one message per copy, and the loop
                    // continues.
                    for (int i = 0; i < Settings.FacturePrintCount; i++)
                    {
                        if (!IsPrinterAvailable(pn))
                            Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", pn), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید");
                        else
                        {
                            report.PrintOptions.PrinterName = pn;
                            // Prints one copy, not collated. A page range of 0 to 0 means all
                            // pages.
                            report.PrintToPrinter(1, false, 0, 0);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are logged and shown here, not rethrown, so the caller never learns that
                // printing failed.
                Logger.Error("PrintController-BLL", exp);
                Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ فیش بارکد رخ داده است", exp.ToString(), false, false);
            }
        }
    }
}
