/*
 * Builds a cashier pay-off report from caller-supplied text sections, refreshes it, and prints it
 * FacturePrintCount times to each configured invoice printer. Printer names are split on commas or
 * semicolons. A blank name is replaced by the default printer. A printer that cannot be found gets
 * an error dialog and is skipped, and the remaining printers still print.
 */
using System;

namespace Zennenex.POS.PrintController
{
    public class PrintCustomUCController
    {
        public void PrintPayOffInfoCashier(
            string cash, 
            string bank, 
            string company, 
            string payment, 
            string receipt, 
            int bankLine,
            int companyLine,
            string userName,
            DateTime fromDate,
            DateTime toDate)
        {
            // A section with text gets the line value 3, and an empty or null one gets 1. Bank and
            // company values come from the caller. Example: cash "" and payment "x" give cashLine
            // 1 and paymentLine 3.
            int cashLine = string.IsNullOrEmpty(cash) ? 1 : 3;
            int paymentLine = string.IsNullOrEmpty(payment) ? 1 : 3;
            int receiptLine = string.IsNullOrEmpty(receipt) ? 1 : 3;

            PrintPayOffInfoCashier rpt = new PrintPayOffInfoCashier();
            rpt.AddCash(cash, cashLine);
            rpt.AddBank(bank, bankLine);
            rpt.AddComapny(company, companyLine);
            rpt.AddPayment(payment, paymentLine);
            rpt.AddReceive(receipt, receiptLine);
            rpt.AddAdditionalInfo(userName, fromDate, toDate);
            rpt.Refresh();

            // "A;;B" produces an empty middle entry, which becomes the default printer, so that
            // printer is also printed to.
            string[] printers = Settings.FacturePrinterNames.Split(new char[] { ',', ';' });
            foreach (var printer in printers)
            {
                string strPrinterName = printer.Trim();
                if (string.IsNullOrEmpty(strPrinterName.Trim()))
                    strPrinterName = Settings.DefaultPrinterName;

                if (!PrinterHelper.IsPrinterAvailable(strPrinterName))
                {
                    Zennenex.Utility.RalnozoMessageBox.Messageboxes.ErrorMessageBox("پرینتر پیدا نشد", $"پرینتر {strPrinterName} پیدا نشد."
                        , $"لطفا از صحت نام پرینتر در محل زیر مطمئن شوید{Environment.NewLine}منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 1 -> پرینترهای فاکتور ");
                    continue;
                }

                for (int i = 0; i < Settings.FacturePrintCount; i++)
                {
                    rpt.PrintToPrinter(strPrinterName);
                }
            }
        }
    }
}
