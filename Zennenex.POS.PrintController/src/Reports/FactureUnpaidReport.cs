using CrystalDecisions.CrystalReports.Engine;

namespace Zennenex.POS.PrintController
{
    /// <summary>The unpaid-invoices report (FactureUnpaidReport.rpt), filled from a FactureUnpaidDataSet; its page
    /// header (Section2) holds the cashier and title texts.</summary>
    public class FactureUnpaidReport : ReportClass
    {
        public FactureUnpaidReport()
        {
            Load("FactureUnpaidReport.rpt");
            var section2 = new Section { Name = "Section2" };
            section2.ReportObjects.Add(new TextObject { Name = "Text2" });
            section2.ReportObjects.Add(new TextObject { Name = "TextTitle" });
            ReportDefinition.Sections.Add(section2);
        }

        public Section Section2
        {
            get { return ReportDefinition.Sections[0]; }
        }
    }
}
