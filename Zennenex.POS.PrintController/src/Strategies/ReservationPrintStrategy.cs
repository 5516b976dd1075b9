/*
 * Prints one reservation with the CustomReservation Crystal report. It loads the reservation's
 * dataset by id and makes sure the container table has at least one row. It copies each ware's
 * description from the context's WARE table into the container rows. It then prints to a printer
 * chosen from the current settings or, when none is set, to one the user picks in a print dialog.
 * Any exception is logged and thrown again to the caller.
 */
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.PrintController.DAL;
using Zennenex.POS.SettingController.Business.Services;

using System;
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.POS.PrintController.Strategies
{
    public class ReservationPrintStrategy : CrystalReportPrintStrategy
    {
        /// <summary>
        /// Reservation id passed to Datalayer.GetReservation.
        /// </summary>
        private int id;

        public ReservationPrintStrategy(IPrintControllerContext context, int id) : base(context) { this.id = id; }

        public override bool Print()
        {
            try
            {
                FactureOutputReservationDataSet dset = Datalayer.GetReservation(id);
                Report = ReportDocumentQueue.CreateLoadedReport("CustomReservation", dset);

                // A failed report load returns false before any container rows are changed.
                if (Report == null)
                {
                    return false;
                }
                if (dset.RESERVATION_CONTAINER.Rows.Count == 0)
                {
                    // With no container rows, one row for the first reservation is added with zero
                    // amounts and a fixed label, so the report has a line to print. First throws
                    // if the reservation table is empty, which ends in the catch below.
                    dset.RESERVATION_CONTAINER.AddRESERVATION_CONTAINERRow(dset.RESERVATION.First(), 0, 0, 0.0, "رزرو", "", 0);
                }
                else
                {
                    for (int i = 0; i < dset.RESERVATION_CONTAINER.Rows.Count; i++)
                    {
                        string wareDescriptionVc;
                        try
                        {
                            // Any failure in this lookup, such as no ware with that id in the
                            // context, leaves the description empty and does not stop the print.
                            var reservationContainer = Context.MultiFolderDataset.WARE.FindByWARE_ID(dset.RESERVATION_CONTAINER[i].WARE_ID);
                            if (reservationContainer.IsWARE_DESCRIPTION_VCNull())
                            {
                                wareDescriptionVc = "";
                            }
                            else
                            {
                                wareDescriptionVc = reservationContainer.WARE_DESCRIPTION_VC;
                            }
                        }
                        catch
                        {
                            wareDescriptionVc = "";
                        }
                        dset.RESERVATION_CONTAINER[i].WARE_DESCRIPTION_VC = wareDescriptionVc;
                    }
                }

                string strSelectedPrinterName = string.Empty;

                // With multiple customer printers, the 8 cm flag picks address set 1 and otherwise
                // set 2; without them, the single-printer address is used.
                if (CurrentSettings.UseMultipleCustomerPrinters)
                {
                    if (CurrentSettings.DefaultPrinterIs8cm)
                    {
                        strSelectedPrinterName = CurrentSettings.MultiplePrinterSetAddresses1;
                    }
                    else
                    {
                        strSelectedPrinterName = CurrentSettings.MultiplePrinterSetAddresses2;
                    }
                }
                else
                {
                    strSelectedPrinterName = CurrentSettings.OnePrinterSetAddresses;
                }

                // An empty name opens a print dialog; cancelling it prints nothing, yet the method
                // still returns true.
                if (string.IsNullOrEmpty(strSelectedPrinterName))
                {
                    PrintDialog printDiag = new PrintDialog();
                    if (printDiag.ShowDialog() == DialogResult.OK)
                    {
                        PrintToPrinter(printDiag.PrinterSettings.PrinterName, 0);
                    }
                }
                else
                {
                    PrintToPrinter(strSelectedPrinterName, 0);
                }
                return true;
            }
            catch (Exception exc)
            {
                LoggerHelper.Log(exc, Context, System.Reflection.MethodBase.GetCurrentMethod());

                throw exc;
            }

        }
    }
}
