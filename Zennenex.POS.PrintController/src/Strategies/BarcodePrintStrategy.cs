/*
 * Prints a Code 128 barcode receipt through a Crystal Reports template. The barcode image made
 * from the data string goes into the shared dataset's barcode table. The loaded report's text
 * fields are filled from the constructor values. The report is then sent to each configured
 * facture printer as many times as the print count setting says.
 */
using System;
using System.Windows.Forms;
using Zennenex.POS.Barcode;

namespace Zennenex.POS.PrintController.Strategies
{
    public class BarcodePrintStrategy : CrystalReportPrintStrategy
    {
        private string data;
        private string restaurantName;
        private string date;
        public BarcodePrintStrategy(IPrintControllerContext context, string data, string restaurantName, string date)
            : base(context)
        {
            this.data = data;
            this.restaurantName = restaurantName;
            this.date = date;
        }

        public override bool Print()
        {
            try
            {
                BarcodeGenerator bg = new BarcodeGenerator();
                BarcodeResult result = bg.GenerateBarcodeType128(data);

                // Clearing first leaves exactly one barcode row, so an image left in the shared
                // dataset by an earlier print is not shown with this one.
                Context.MultiFolderDataset.Barcode.Rows.Clear();
                Context.MultiFolderDataset.Barcode.AddBarcodeRow(result.ImageResult);

                Report = ReportDocumentQueue.CreateLoadedReport("CustomBarcode", Context.MultiFolderDataset);
                if (Report == null)
                {
                    return false;
                }

                // The data must have at least three '-'-separated parts, and the third must be
                // numeric; e.g. "7-2-150000" shows "150,000", while a shorter string throws and
                // the catch below reports it.
                var splitedData = data.Split('-');
                SetText(1, "txtRestaurantInfo", restaurantName);
                SetText(1, "txtLableBarCode", data);
                SetText(1, "txtParkingDiscount", Convert.ToDouble(splitedData[2]).ToString("#,##"));
                SetText(1, "txtDate", date);

                Report.Refresh();
                // Names are split on ',' or ';' and trimmed. A blank entry, such as the middle of
                // "P1;;P2", falls back to the default printer, and availability is checked before
                // each copy.
                string[] printers = Settings.FacturePrinterNames.Split(',', ';');
                foreach (string printerName in printers)
                {
                    string printerName2 = printerName.Trim();
                    if (string.IsNullOrEmpty(printerName2.Trim()))
                    {
                        printerName2 = Settings.DefaultPrinterName;
                    }
                    for (int i = 0; i < Settings.FacturePrintCount; i++)
                    {
                        if (!PrinterHelper.IsPrinterAvailable(printerName2))
                        {
                            Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", string.Format("پرینتر {0} پیدا نشد.", printerName2), "لطفا از صحت نام پرینتر در محل زیر مطمئن شوید" + Environment.NewLine, false, false);
                        }
                        else
                        {
                            PrintToPrinter(printerName2, 0);
                        }
                    }
                }
            }
            catch(Exception err)
            {
                MessageBox.Show("خطایی در هنگام چاپ فیش بارکد رخ داده است" + err.Message);
            }

            return true;
        }
    }
}
