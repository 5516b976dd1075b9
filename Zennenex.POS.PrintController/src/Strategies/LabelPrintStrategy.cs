/*
 * Turns the ware lines of the current bill into label rows and prints them on the label printer
 * through a Crystal report. Each container row whose ware has WARE_PRINT_LABEL_BL set yields one
 * LABELS row per unit of quantity, and every row carries the same bill number and customer name.
 * Print returns false without printing when there are no container rows, no label rows, no loaded
 * report or no label printer name; the last case also shows an error box.
 */
using System.Linq;
using Zennenex.POS.Model;
using Zennenex.POS.PrintController.BaseClasses;
using Zennenex.Utility.RalnozoMessageBox;

namespace Zennenex.POS.PrintController.Strategies
{
    public class LabelPrintStrategy : CrystalReportPrintStrategy
    {
        public LabelPrintStrategy(IPrintControllerContext context) : base(context) { }

        public override bool Print()
        {
            var m_PrintLabelDataSet = new Zennenex.POS.PrintController.BaseClasses.PrintLabelDataSet();

            if (Context.MultiFolderDataset.FACTURE_CONTAINER.Rows.Count == 0)
            {
                return false;
            }
            
            // With daily reset on, the printed number comes from Datalayer.GetDailyFactureId,
            // given the context id and the first bill's time; otherwise the raw FactureId is
            // printed.
            int temporaryFactureId = 0;
            if (Settings.IsResetFactureDaily)
            {
                temporaryFactureId = Zennenex.POS.PrintController.DAL.Datalayer.GetDailyFactureId(Context.FactureId, Context.MultiFolderDataset.FACTURE[0].FACTURE_TIMEDATE_DT);
            }
            else
            {
                temporaryFactureId = Context.FactureId;
            }
            
            for (int i = 0; i < Context.MultiFolderDataset.FACTURE_CONTAINER.Rows.Count; i++)
            {
                if (Context.MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_PRINT_LABEL_BL)
                {
                    // One label per unit of quantity: a quantity of 3 adds three identical rows,
                    // and a quantity of 0 adds none.
                    for (int j = 0; j < Context.MultiFolderDataset.FACTURE_CONTAINER[i].FACTURE_CONTAINER_WARE_QUANTITY_VC; j++)
                    {

                        // The customer name stays a single space when no bill matches
                        // Context.FactureId or that bill's member row is missing.
                        string userName=" ";
                        var facture=Context.MultiFolderDataset.FACTURE.Where(row=>row.FACTURE_ID==Context.FactureId).FirstOrDefault();
                        if(facture!=null)
                        {
                            var member=Context.MultiFolderDataset.MEMBER.Where(row=>row.MEMBER_ID==facture.MEMBER_ID).FirstOrDefault();
                            if(member!=null)
                            {
                                userName=member.MEMBER_NAME_VC;
                            }
                        }
                    
                   
         

                        // Each text field has Persian yeh replaced with Arabic yeh before it goes
                        // into the label data.
                        m_PrintLabelDataSet.LABELS.AddLABELSRow
                            (temporaryFactureId, 
                            Context.MultiFolderDataset.FACTURE_CONTAINER[i].WARE_ID, Context.MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_NAME_VC.Replace("ی","ي"),
                            Context.MultiFolderDataset.FACTURE_CONTAINER[i].WARERow.WARE_DESCRIPTION_VC.Replace("ی","ي"), 
                            Context.MultiFolderDataset.FACTURE_CONTAINER[i].ALL_DESCRIPTIONS_VC.Replace("ی","ي"), 
                            userName.Replace("ی","ي"));                                
                    }
                }
            }
            
            if (m_PrintLabelDataSet.LABELS.Rows.Count == 0)
            {
                return false;
            }
            
            Report = ReportDocumentQueue.CreateLoadedReport("CustomLabel", m_PrintLabelDataSet);
            if (Report == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(Settings.LabelPrinterName))
            {
                Messageboxes.ErrorMessageBox("خطا", "پرینتر لیبل مشخص نشده است", "نام پرینتر لیبل را در مسیر زیر مشخص کنید:" + System.Environment.NewLine + "منوی مدیریت -> تنظیمات ایستگاهی -> چاپگر 2");
                return false;
            }

            // The label row count is passed along with the printer name.
            PrintToPrinter(Settings.LabelPrinterName, m_PrintLabelDataSet.LABELS.Rows.Count);
            return true;
        }
    }
}
