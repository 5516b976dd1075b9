/*
 * Prints one integrated order receipt that covers the whole facture and sends it to every
 * configured order printer. Print builds a fresh control, applies the colors and any subclass
 * extra work, selects rows, fills the lines and a fixed title, and then prints. Printers come from
 * the PrintersSetting table for the facture's service kind, each repeated by its Count, and then
 * from the all-order printer setting.
 */
using System;
using System.Data;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.Strategies.Order.RowSelection;
using Zennenex.POS.PrintController.Strategies.Order.RowSelectionStrategies;

namespace Zennenex.POS.PrintController.Strategies
{
    public abstract class IntegratedOrderPrintStrategy<T> : PrintableUserControlPrintStrategy<T>
        where T : IPrintableOrderUserControl
    {
        public IntegratedOrderPrintStrategy(IPrintControllerContext context)
            : base(context)
        {
        }

        protected virtual void DoExtraWork()
        {
        }

        /// <summary>
        /// Steps are order-dependent: Initialize creates the control and the lists that every later
        /// step writes to. It returns false, without printing, when no row was selected.
        /// </summary>
        public override bool Print()
        {
            Initialize();
            SetNagativeColor();
            // Hook for subclasses; it runs after the control exists and before rows are selected.
            DoExtraWork();

            SelectAffectedFactureContainers();

            if (newWareNameList.Count == 0)
                return false;
            
            // Called with no token, so the row selection sees a null parse result.
            SetPrintableUserControlFactureContainerTexts();

            SetPrintTitle();

            SendAllToPrinters();
            return true;
        }

        protected void SetPrintTitle()
        {
            orderPrintableUserControl.MixedFactorFlag = "فیش یکپارچه";
        }

        protected void SendAllToPrinters()
        {
            string schemaFileName = "PrintersSetting.xsd";
            string xmlFileName = "PrintersSetting.xml";
            // For example, service kind 1 reads table "Order1".
            string tableName = "Order" + Context.MultiFolderDataset.FACTURE[0].FACTURE_SERVICE_KIND_IN;
            DataRowCollection dataRows;

            dataRows = PrinterHelper.PrinterNames(schemaFileName, xmlFileName, tableName);
            if (dataRows != null)
            {
                foreach (DataRow row in dataRows)
                {
                    // The Count column gives the number of copies: with Count 2 and PrinterName
                    // "A,B" the order goes to A, B, A, B.
                    for (int i = 1; i <= Convert.ToInt32(row["Count"]); i++)
                    {
                        // A failure shows an error box and moves on to the next printer instead of
                        // stopping the loop.
                        foreach (string printerName in row["PrinterName"].ToString().Split(new char[] { ',', ';' }))
                        {
                            try
                            {
                                // An unavailable printer does not throw here; SendOneToPrinter
                                // shows its own message box instead.
                                SendOneToPrinter(printerName.Trim());
                            }
                            catch (Exception ex)
                            {
                                Messageboxes.ErrorMessageBox("خطا", "خطا در تنظیمات چاپگرها", "نام چاپگرها را درست وارد نکرده اید" + ex.ToString(), false, false);
                            }
                        }
                    }
                }
            }

            // These printers get a copy in addition to those in the table; errors here are only
            // logged, with no message box.
            if (!string.IsNullOrEmpty(Settings.AllOrderPrinterName))
            {
                // Names are trimmed here, so a space after a separator is not part of the
                // printer name.
                foreach (var printerName in Settings.AllOrderPrinterName.Split(new char[] { ',', ';' }))
                {
                    try
                    {
                        SendOneToPrinter(printerName.Trim());
                    }
                    catch (Exception ex)
                    {
                        Ralnozo.Logging.LogError("PrintController: Error when printing order \n" + ex.ToString());
                    }
                }
            }
        }

    }
}
