/*
 * Prints the unpaid-facture report for one courier output id. PrintCourierReport adds an output
 * header row and then one row per facture to a typed dataset, binds that dataset to the report,
 * and sets the cashier and title texts. It then filters the records to the given id and sends one
 * copy to the printer. The dataset and report are instance fields that are never cleared, so rows
 * from earlier calls on the same ReportManager stay in the dataset.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.POS.Model.Sales.EntityModels;



namespace Zennenex.POS.PrintController.Accounting.Reports
{
    public class ReportManager
    {

        
        public FactureUnpaidDataSet factureUnpaidDataSet1 = new FactureUnpaidDataSet();
        FactureUnpaidReport factureUnpaidReport = new FactureUnpaidReport();

        public void PrintCourierReport(List<Facture> factures,string name,int UnpaidFactureOutputId,string userName)
        {
            // One header row per call. Its two zero values and the true flag are the same on every
            // print.
            factureUnpaidDataSet1.UNPAID_FACTURE_OUTPUT.
                AddUNPAID_FACTURE_OUTPUTRow(UnpaidFactureOutputId, name, 0, 0, true);

            foreach (var item in factures)
            {

                // Null date, price, member id and accounting flag fall back to now, 0, 0 and
                // false; a facture without a loaded Member gets an empty member name.
                factureUnpaidDataSet1.UNPAID_FACTURE.AddUNPAID_FACTURERow(item.Id, item.Date ?? DateTime.Now,
               item.TotalPrice ?? 0, UnpaidFactureOutputId, item.MemberId ?? 0, "", item.IsSavedForAccounting ?? false,
               false,item.Member?.Name ?? "");

            }

            factureUnpaidReport.SetDataSource(factureUnpaidDataSet1);

            // Rows from earlier calls are still bound, so this formula keeps only the current
            // output. For example, id 7 gives " {UNPAID_FACTURE_OUTPUT.UNPAID_FACTURE_OUTPUT_ID} =
            // 7".
            string condition = " {UNPAID_FACTURE_OUTPUT.UNPAID_FACTURE_OUTPUT_ID} = " + UnpaidFactureOutputId.ToString();

            ((CrystalDecisions.CrystalReports.Engine.TextObject)(factureUnpaidReport.Section2.ReportObjects["Text2"]
            )).Text = " صندوقدار  " + userName;

            ((CrystalDecisions.CrystalReports.Engine.TextObject)(factureUnpaidReport.Section2.ReportObjects["TextTitle"]
            ))
            .Text = " فاکتورهای تسویه نشده مربوط به تحویل گیرنده  : " + name;

            factureUnpaidReport.PrintOptions.PrinterName = "";
            factureUnpaidReport.RecordSelectionFormula = condition;
            factureUnpaidReport.Refresh();
            // Prints one uncollated copy; a start and end page of 0 make Crystal print all pages.
            factureUnpaidReport.PrintToPrinter(1, false, 0, 0);

        }      

    }
}
