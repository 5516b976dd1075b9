/*
 * Builds and prints the report of unsettled factures for one recipient. It adds one header row for
 * the output id and one row per facture to a typed dataset, then binds that dataset to the report.
 * It sets the cashier and title texts, restricts the records to that id and prints one copy. Both
 * the dataset and the report are instance fields, so rows added by earlier calls on the same
 * ReportManager remain, and only the selection formula keeps them out of the current printout.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.PrintController.BaseClasses;
using CrystalDecisions.CrystalReports.Engine;

namespace Zennenex.POS.PrintController.Reports
{
    public class ReportManager
    {      
        public FactureUnpaidDataSet factureUnpaidDataSet1 = new FactureUnpaidDataSet();
        private FactureUnpaidReport factureUnpaidReport = new FactureUnpaidReport();

        public void PrintCourierReport(IEnumerable<Facture> factures, string name, int UnpaidFactureOutputId, string userName)
        {
            // The header row is keyed by UnpaidFactureOutputId, which each facture row below
            // repeats and the selection formula matches.
            factureUnpaidDataSet1.UNPAID_FACTURE_OUTPUT.AddUNPAID_FACTURE_OUTPUTRow(
                                                                                            UnpaidFactureOutputId,
                                                                                            name,
                                                                                            0,
                                                                                            0,
                                                                                            true);

  
            foreach (var item in factures)
            {
                // A null Date falls back to the current time, a null TotalPrice or MemberId to 0,
                // and a null IsSavedForAccounting to false. Member is dereferenced directly, so
                // each facture must have it loaded.
                factureUnpaidDataSet1.UNPAID_FACTURE.AddUNPAID_FACTURERow(
                                                                                item.Id, 
                                                                                item.Date ?? System.DateTime.Now,
                                                                                item.TotalPrice ?? 0 , 
                                                                                UnpaidFactureOutputId, 
                                                                                item.MemberId ?? 0,
                                                                                "",
                                                                                item.IsSavedForAccounting ?? false, false,
                                                                                item.Member.Name);
            }

            
                factureUnpaidReport.SetDataSource(factureUnpaidDataSet1);


                // For an id of 42 this gives " {UNPAID_FACTURE_OUTPUT.UNPAID_FACTURE_OUTPUT_ID} =
                // 42", a Crystal formula that keeps only records of this output.
                string id = " {UNPAID_FACTURE_OUTPUT.UNPAID_FACTURE_OUTPUT_ID} = " + UnpaidFactureOutputId.ToString();

                ((TextObject)factureUnpaidReport.Section2.ReportObjects["Text2"]).Text = " صندوقدار  " + userName;
                ((TextObject)factureUnpaidReport.Section2.ReportObjects["TextTitle"]).Text = " فاکتورهای تسویه نشده مربوط به تحویل گیرنده  : " + name;
                factureUnpaidReport.PrintOptions.PrinterName = "";
                factureUnpaidReport.RecordSelectionFormula = id;
                factureUnpaidReport.Refresh();
                // Prints one uncollated copy, and the page range 0 to 0 prints all pages.
                factureUnpaidReport.PrintToPrinter(1, false, 0, 0);

        }       
     
    }
}
